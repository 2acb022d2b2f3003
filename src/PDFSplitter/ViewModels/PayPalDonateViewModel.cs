/*
 * Opens the donation page from a resource string through the system's default handler. Any
 * exception from the launch is discarded so that the click cannot crash the app.
 */
using System;
using System.Diagnostics;
using PDFSplitter.Resources;
using SimpleMvvmToolkit;

namespace PDFSplitter.ViewModels
{
    public class PayPalDonateViewModel : ViewModelBase<PayPalDonateViewModel>
    {
        #region Public member functions

        public void MakeDonation()
        {
            try
            {
                Process.Start(PDFSplitter.Resources.Resources.PayPalDonateViewModel_MakeDonation_UrlForDonation);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #endregion
    }
}
