/*
 * Splits a generated five-page report into ranges 1-2 and 3-5 and checks the files written, then
 * checks that a target folder that does not exist makes Split return false.
 */
using System.IO;
using System.Text;
using iTextSharp.text.pdf;
using PDFSplitter.Common;
using PDFSplitter.Models;
using Xunit;

namespace PDFSplitter.Tests
{
    public class PdfSplitterTests
    {
        private static PdfSplitter Splitter(string folder)
        {
            var pdfFile = PdfFile.Open(TestPdf.Write(folder, "report.pdf", 5));
            var manager = new PdfFileSegmentsCollectionManager();
            // Each initializer changes one end of the constructor's whole-file range: this segment
            // covers pages 1 to 2, and the next covers 3 to 5.
            manager.Add(new PdfFileSegment(5) { PageTo = 2 });
            manager.Add(new PdfFileSegment(5) { PageFrom = 3 });
            return new PdfSplitter(pdfFile, manager, new ProgressReporter());
        }

        [Fact]
        public void SplitWritesEachSegmentAsAPdfOfItsOwn()
        {
            var folder = TestPdf.NewFolder();

            Assert.True(Splitter(folder).Split(folder));

            Assert.Equal(2, new PdfReader(Path.Combine(folder, "report_1-2.pdf")).NumberOfPages);
            var second = new PdfReader(Path.Combine(folder, "report_3-5.pdf"));
            Assert.Equal(3, second.NumberOfPages);
            // TestPdf writes "Page n" as text, so the first page of the second file must carry
            // source page 3.
            Assert.Contains("(Page 3)", Encoding.ASCII.GetString(second.GetPageContent(1)));
        }

        [Fact]
        public void SplitReturnsFalseWhenTheFilesCannotBeWritten()
        {
            var folder = TestPdf.NewFolder();

            Assert.False(Splitter(folder).Split(Path.Combine(folder, "missing")));
        }
    }
}
