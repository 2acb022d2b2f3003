/*
 * Backs the About window with the running assembly's version and a command that opens the
 * application's web page. Any failure to launch the page is swallowed so that the window stays
 * usable.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using PDFSplitter.Resources;
using SimpleMvvmToolkit;

namespace PDFSplitter.ViewModels
{
    public class AboutWindowViewModel : ViewModelBase<AboutWindowViewModel>
    {
        public string Version { get { return Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor; } }

        #region Public member functions

        public void OpenWebsite()
        {
            try
            {
                // Process.Start on a URL hands it to the system's default handler. A missing
                // handler throws, and the catch absorbs that.
                Process.Start(PDFSplitter.Resources.Resources.AboutWindowViewModel_OpenWebsite_ApplicationWebPage);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #endregion
    }
}
