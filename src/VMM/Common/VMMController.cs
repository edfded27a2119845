namespace UILayer.VMM.Common
{
    /// <summary>
    /// The program's link to the measurement library: starts and stops it and writes to its log.
    /// </summary>
    public class VMMController : IVmmController
    {
        /// <summary>
        /// Log levels of VMMController_Log.
        /// </summary>
        private enum LogLevel : uint
        {
            Debug = 0,
            Info,
            Warning,
            Error
        }

        private static readonly VMMController _instance = new VMMController();

        private VMMController()
        {
        }

        public static VMMController Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Starts the measurement library.
        /// </summary>
        public void Start()
        {
            NativeMethods.VMMController_Start();
        }

        /// <summary>
        /// Shuts the measurement library down.
        /// </summary>
        public void Terminate()
        {
            NativeMethods.VMMController_Terminate();
        }

        #region Logger methods

        public void LogDebug(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Debug, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogInfo(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Info, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogWarning(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Warning, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        public void LogError(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0)
        {
            Log(LogLevel.Error, sMessage, nErrorNo, sFilePath, nLineNo);
        }

        private static void Log(LogLevel level, string sMessage, int nErrorNo, string sFilePath, int nLineNo)
        {
            NativeMethods.VMMController_Log((uint)level, nErrorNo, sFilePath, nLineNo, 0, sMessage);
        }

        #endregion Logger methods
    }
}
