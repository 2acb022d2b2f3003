/*
 * Plain data read from the update XML: a download address plus major and minor version.
 */
namespace PDFSplitter.Common
{
    public class UpdateInformation
    {
        #region Public member properties

        public string Url { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        #endregion
    }
}
