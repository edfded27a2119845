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

    /// <summary>
    /// A status event of the library: the event, its value (a StatusEventValueType), a result
    /// code, the channel and probe it concerns and, for block events, the block id.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void StatusEventCallback(UInt32 eventId, UInt32 eventValue, UInt32 resultCode, UInt32 channelId, UInt32 probeId, UInt64 blockId);

    /// <summary>
    /// A record status event: the recording owner, its RecordStatus, the frame count or
    /// timestamp recorded so far and the file recorded to.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void RecordStatusEventCallback(UInt32 ownerId, UInt32 recordStatus, UInt64 frameCountOrTimestamp,
         [MarshalAs(UnmanagedType.BStr)] string filePath);

    /// <summary>
    /// A block of a playback session has been loaded: the result, the block asked for, the
    /// block loaded, its timestamp and the session.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void DataBlockLoadedCallback(UInt32 resultCode, UInt64 requestedBlockId, UInt64 responseBlockId, UInt64 responseTimestampMicroseconds, UInt32 sessionId);

    #endregion
}
