/*
 * Supplies view models for binding. The segments view model is built once, with its own
 * ProgressReporter, and every read returns that same instance, while each read of the about and
 * donate properties creates a new one.
 */
using PDFSplitter.Common;
using PDFSplitter.ViewModels;

namespace PDFSplitter.Locators
{
    public class ViewModelLocator
    {
        #region Private member variables

        private readonly PdfSegmentsViewModel pdfSegmentsViewModel;

        #endregion

        public ViewModelLocator()
        {
            this.pdfSegmentsViewModel = new PdfSegmentsViewModel(new ProgressReporter());
        }

        #region Public member properties

        public PdfSegmentsViewModel PdfSegmentsViewModel { get { return this.pdfSegmentsViewModel; } }

        public AboutWindowViewModel AboutWindowViewModel { get { return new AboutWindowViewModel(); } }

        public PayPalDonateViewModel PayPalDonateViewModel { get { return new PayPalDonateViewModel(); } }

        #endregion
    }
}
