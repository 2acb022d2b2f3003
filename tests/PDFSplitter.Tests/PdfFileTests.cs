/*
 * Checks PdfFile.Open on generated files. A three-page PDF reports its path and page count, and a
 * text file named .pdf fails with IncorrectPdfFileException whose message contains the path.
 */
using System.IO;
using PDFSplitter.Common;
using PDFSplitter.Models;
using Xunit;

namespace PDFSplitter.Tests
{
    public class PdfFileTests
    {
        [Fact]
        public void OpenReadsTheNumberOfPages()
        {
            var fileName = TestPdf.Write(TestPdf.NewFolder(), "three.pdf", 3);

            var pdfFile = PdfFile.Open(fileName);

            Assert.Equal(fileName, pdfFile.FileName);
            Assert.Equal(3, pdfFile.NumberOfPages);
        }

        [Fact]
        public void OpenOfAFileThatIsNotAPdfThrowsIncorrectPdfFileException()
        {
            var fileName = Path.Combine(TestPdf.NewFolder(), "text.pdf");
            // Plain text with a .pdf extension goes through the general catch, not the password
            // path.
            File.WriteAllText(fileName, "not a PDF");

            var exception = Assert.Throws<IncorrectPdfFileException>(() => PdfFile.Open(fileName));
            Assert.Contains(fileName, exception.Message);
        }
    }
}
