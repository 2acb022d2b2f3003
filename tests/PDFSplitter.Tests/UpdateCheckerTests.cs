/*
 * Feeds UpdateChecker a file URI instead of a web address, with the update XML written to a temp
 * folder. A minor version one above the program's own counts as new and fills UpdateInformation;
 * the same version, or a file that does not exist, gives false.
 */
using System;
using System.IO;
using PDFSplitter.Common;
using Xunit;

namespace PDFSplitter.Tests
{
    public class UpdateCheckerTests
    {
        /// <summary>
        /// This is read from the assembly that UpdateChecker compares against, so the tests hold
        /// for whatever version the program has.
        /// </summary>
        private static readonly Version ProgramVersion = typeof(UpdateChecker).Assembly.GetName().Version;

        private static string Write(int majorVersion, int minorVersion)
        {
            var fileName = Path.Combine(TestPdf.NewFolder(), "update.xml");
            File.WriteAllText(fileName, "<UpdateInformation><Url>https://blog.example.com/new</Url>"
                                        + "<MajorVersion>" + majorVersion + "</MajorVersion><MinorVersion>" + minorVersion + "</MinorVersion></UpdateInformation>");
            // WebClient.DownloadString also reads file URIs, so no server is needed.
            return new Uri(fileName).AbsoluteUri;
        }

        [Fact]
        public void ANewerVersionIsAvailable()
        {
            var updateChecker = new UpdateChecker(Write(ProgramVersion.Major, ProgramVersion.Minor + 1));

            Assert.True(updateChecker.CheckIfNewVersionIsAvailable());
            Assert.Equal("https://blog.example.com/new", updateChecker.UpdateInformation.Url);
            Assert.Equal(ProgramVersion.Major, updateChecker.UpdateInformation.MajorVersion);
            Assert.Equal(ProgramVersion.Minor + 1, updateChecker.UpdateInformation.MinorVersion);
        }

        [Fact]
        public void TheProgramsOwnVersionOrAMissingFileIsNoUpdate()
        {
            Assert.False(new UpdateChecker(Write(ProgramVersion.Major, ProgramVersion.Minor)).CheckIfNewVersionIsAvailable());
            Assert.False(new UpdateChecker(new Uri(Path.Combine(TestPdf.NewFolder(), "missing.xml")).AbsoluteUri).CheckIfNewVersionIsAvailable());
        }
    }
}
