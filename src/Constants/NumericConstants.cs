namespace UILayer.Constants
{
    public static class NumericConstants
    {
        /// <summary>
        /// Longest full path of a recording file, the Windows path limit.
        /// </summary>
        public const int MaxRecordedFilename = 260;
    }
}
