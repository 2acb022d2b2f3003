/*
 * Test helpers: NewFolder makes an empty folder with a random name under the temp path, and Write
 * produces a PDF with one "Page n" paragraph per page and returns its path.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PDFSplitter.Tests
{
    public static class TestPdf
    {
        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Write(string folder, string name, int numberOfPages)
        {
            var fileName = Path.Combine(folder, name);
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                var document = new Document();
                PdfWriter.GetInstance(document, stream);
                document.Open();
                for (var page = 1; page <= numberOfPages; page++)
                {
                    // NewPage on a still-empty document adds no blank page, so numberOfPages pages
                    // give exactly that many.
                    document.NewPage();
                    document.Add(new Paragraph("Page " + page));
                }

                document.Close();
            }

            return fileName;
        }
    }
}
