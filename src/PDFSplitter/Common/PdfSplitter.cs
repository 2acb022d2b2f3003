/*
 * Writes each page range held by a segments collection manager into its own PDF, copying pages
 * from the source file opened with the password stored in IPdfFile. Split names each output after
 * the source file and its range and reports a percentage before writing that file. Any failure
 * ends the run with false instead of an exception, and the reader is closed and reporting stopped
 * either way.
 */
using System;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PDFSplitter.Models;

namespace PDFSplitter.Common
{
    public class PdfSplitter
    {
        #region Private member variables

        private readonly IPdfFile pdfFile;
        private readonly IPdfFileSegmentsCollectionManager pdfFileSegmentsCollectionManager;
        private readonly IProgressReporter progressReporter;

        #endregion

        public PdfSplitter(IPdfFile pdfFile, IPdfFileSegmentsCollectionManager pdfFileSegmentsCollectionManager, IProgressReporter progressReporter)
        {
            this.pdfFile = pdfFile;
            this.pdfFileSegmentsCollectionManager = pdfFileSegmentsCollectionManager;
            this.progressReporter = progressReporter;
        }

        #region Public member functions

        /// <summary>
        /// Returns true only when every segment was written, and files written before a failure
        /// stay on disk. The directory must already exist, because FileMode.Create makes files but
        /// not folders.
        /// </summary>
        public bool Split(string directory)
        {
            this.progressReporter.StartProgressReporting();
            PdfReader reader = null;

            try
            {
                reader = new PdfReader(this.pdfFile.FileName, this.pdfFile.Password);
                var segments = this.pdfFileSegmentsCollectionManager.PdfFileSegments.ToList();

                for (var index = 0; index < segments.Count; index++)
                {
                    var segment = segments[index];
                    // For source report.pdf and pages 3 to 5 this gives report_3-5.pdf; two
                    // segments with the same range get the same name, and the later one overwrites
                    // the earlier.
                    var fileName = Path.Combine(directory, string.Format("{0}_{1}-{2}.pdf", Path.GetFileNameWithoutExtension(this.pdfFile.FileName), segment.PageFrom, segment.PageTo));
                    // Integer division: with three segments the reported values are 33, 66 and
                    // 100.
                    this.progressReporter.ChangeProgress((index + 1) * 100 / segments.Count, PDFSplitter.Resources.Resources.PdfSplitter_Split_Writing + fileName);

                    using (var stream = new FileStream(fileName, FileMode.Create))
                    {
                        var document = new Document();
                        var copy = new PdfCopy(document, stream);
                        document.Open();
                        // Page numbers are 1-based and both ends are included, as GetImportedPage
                        // expects.
                        for (var page = segment.PageFrom; page <= segment.PageTo; page++)
                        {
                            copy.AddPage(copy.GetImportedPage(reader, page));
                        }

                        document.Close();
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                reader?.Close();
                this.progressReporter.StopProgressReporting();
            }
        }

        #endregion
    }
}
