/*
 * Declares the logging members of a VMM controller, with one method for each severity: debug,
 * info, warning and error.
 */
namespace UILayer.VMM.Common
{
    public interface IVmmController
    {
        #region Logger methods

        /// <summary>
        /// When callers omit sFilePath and nLineNo, the compiler fills them with the calling file
        /// and line; passing them explicitly overrides that location. nErrorNo defaults to zero.
        /// </summary>
        void LogDebug(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0);

        void LogInfo(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0);

        void LogWarning(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0);

        void LogError(string sMessage, int nErrorNo = 0, [System.Runtime.CompilerServices.CallerFilePath] string sFilePath = "", [System.Runtime.CompilerServices.CallerLineNumber] int nLineNo = 0);

        #endregion Logger methods
    }
}
