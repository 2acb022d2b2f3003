/*
 * A page range that clamps each end into 1 to the file's page count on every assignment, and
 * starts out covering the whole file. The two ends are clamped independently, so PageFrom can end
 * up above PageTo.
 */
using System;

namespace PDFSplitter.Models
{
    public class PdfFileSegment : IPdfFileSegment
    {
        #region Private member variables

        private readonly int numberOfPages;
        private int pageFrom;
        private int pageTo;

        #endregion

        public PdfFileSegment(int numberOfPages)
        {
            this.numberOfPages = numberOfPages;
            this.PageFrom = 1;
            this.PageTo = numberOfPages;
        }

        #region Public member properties

        public int PageFrom
        {
            get { return this.pageFrom; }
            set { this.pageFrom = this.WithinFile(value); }
        }

        public int PageTo
        {
            get { return this.pageTo; }
            set { this.pageTo = this.WithinFile(value); }
        }

        #endregion

        #region Private member functions

        private int WithinFile(int page)
        {
            // For a 5-page file, 0 becomes 1 and 9 becomes 5; with a page count of 0, Max wins and
            // the result is 1.
            return Math.Max(1, Math.Min(page, this.numberOfPages));
        }

        #endregion
    }
}
