/*
 * Downloads an XML description of the latest release, deserializes it into UpdateInformation and
 * compares it with this assembly's version. The parsed document is kept so that callers can read
 * its Url after a true answer.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace PDFSplitter.Common
{
    public class UpdateChecker
    {
        #region Private member variables

        private readonly string url;

        #endregion

        public UpdateChecker(string url)
        {
            this.url = url;
        }

        #region Public member properties

        public UpdateInformation UpdateInformation { get; private set; }

        #endregion

        #region Public member functions

        public bool CheckIfNewVersionIsAvailable()
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    var serializer = new XmlSerializer(typeof(UpdateInformation));
                    // The property is assigned only after the download and parse succeed, so a
                    // failed call leaves the earlier value in place.
                    this.UpdateInformation = (UpdateInformation) serializer.Deserialize(new StringReader(webClient.DownloadString(this.url)));
                }

                var version = typeof(UpdateChecker).Assembly.GetName().Version;
                // Only major and minor count: for version 1.4, a feed with 1.5 or 2.0 gives true
                // and 1.4 or 1.3 gives false.
                return this.UpdateInformation.MajorVersion > version.Major
                       || (this.UpdateInformation.MajorVersion == version.Major && this.UpdateInformation.MinorVersion > version.Minor);
            }
            catch (Exception)
            {
                // Network and XML errors give false rather than an exception.
                return false;
            }
        }

        #endregion
    }
}
