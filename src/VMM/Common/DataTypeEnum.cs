using System;
using System.Runtime.InteropServices;

namespace UILayer.VMM.Common
{
    #region Callback Definitions

    /// <summary>
    /// The native side calls these using stdcall, so the conventions must match. Keep a reference
    /// to any instance passed to native code while it may still call it, or the garbage collector
    /// can free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void CreatePlaybackSessionCallback(UInt32 resultCode, UInt32 sessionId, UInt32 channelOwner);

    /// <summary>
    /// filePath arrives as a BSTR and is copied into a managed string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void CloseTempPlaybackSessionDelegate(UInt32 sessionId,
         [MarshalAs(UnmanagedType.BStr)] string filePath, UInt32 channelOwner);

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void DataUpdateCallback();

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void ClosePlaybackSessionCallback(UInt32 resultCode, UInt32 sessionId, UInt32 channelOwner);

    #endregion
}
