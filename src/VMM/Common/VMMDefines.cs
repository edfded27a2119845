/*
 * Declares two stdcall callback signatures so native code can report data-load results through
 * function pointers.
 */
using System.Runtime.InteropServices;

namespace UILayer.VMM.Common
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TimelineDataLoadedCallback(uint resultCode, uint sessionId); // dynId in Oscilloscope

    /// <summary>
    /// Passes the requested and actual timestamp ranges side by side.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void TimeRangeDataLoadedCallback(uint resultCode, ulong requestedFirstTimestamp, ulong requestedLastTimestamp, ulong actualFirstTimestamp, ulong actualLastTimestamp, uint uRequestedDataId, uint sessionId);
}
