namespace UILayer.Constants
{
    public static class StringConstants
    {
        /// <summary>
        /// Extension of recording files, without the dot.
        /// </summary>
        public const string RecordedFileExtension = "vmm";
    }
}
