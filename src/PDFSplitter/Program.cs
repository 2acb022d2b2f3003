/*
 * Custom entry point that starts the WPF application. It shows a splash screen and runs an update
 * check on a background thread. It then hooks AssemblyResolve so that listed dependency DLLs are
 * loaded from resources embedded in this executable. The dictionary must be filled before the
 * handler is registered and before the App runs, because every failed assembly lookup goes through
 * OnResolveAssembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using PDFSplitter.Common;
using PDFSplitter.Resources;

namespace PDFSplitter
{
    public class Program : System.Windows.Application
    {
        #region Private member variables

        /// <summary>
        /// Maps an assembly simple name, or a "name-version" key, to the manifest resource name of
        /// the embedded DLL.
        /// </summary>
        private static Dictionary<string, string> embeddedDlls;

        #endregion

        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            StartupUri = new System.Uri("Views\\PdfSegmentsListView.xaml", System.UriKind.Relative);
        }

        #region Public member static functions

        [STAThread]
        public static void Main()
        {
            SplashScreen splashScreen = new SplashScreen("SplashScreen.png");
            // The first true closes the splash automatically once the application has loaded. The
            // second keeps it topmost.
            splashScreen.Show(true, true);
            Thread.Sleep(500);

            // The update check runs off the UI thread so that a slow or failed request does not
            // delay startup. The MessageBox it may show is independent of the main window.
            var thread = new Thread(() =>
                {
                    var updateChecker = new UpdateChecker(PDFSplitter.Resources.Resources.Program_Main_http_UrlToFileWithUpdateInformation);
                    if (updateChecker.CheckIfNewVersionIsAvailable())
                    {
                        // The download URL is opened only when it begins with the configured
                        // domain prefix. Any other URL from the update information is ignored
                        // without prompting.
                        if (updateChecker.UpdateInformation.Url.StartsWith(PDFSplitter.Resources.Resources.Program_Main_BlogDomainUrl))
                        {
                            if (MessageBox.Show(PDFSplitter.Resources.Resources.Program_Main_DoYouWantToDownloadNewVersionOfPdfCombiner,
                                                string.Format(PDFSplitter.Resources.Resources.Program_Main_NewPDFCombinerVersion,
                                                              updateChecker.UpdateInformation.MajorVersion,
                                                              updateChecker.UpdateInformation.MinorVersion),
                                                MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                            {
                                System.Diagnostics.Process.Start(updateChecker.UpdateInformation.Url);
                            }
                        }
                    }
                });
            thread.Start();

            // The itextsharp entry is keyed with its version because the handler first tries name
            // plus "-" plus the requested four-part version.
            embeddedDlls = new Dictionary<string, string>
                {
                    {"itextsharp-5.5.13.1", @"PDFSplitter.Resources.itextsharp-5.5.13.1.dll"},
                    {"Microsoft.Expression.Interactions", @"PDFSplitter.Resources.Microsoft.Expression.Interactions.dll"},
                    {"SimpleMvvmToolkit-WPF", @"PDFSplitter.Resources.SimpleMvvmToolkit-WPF.dll"},
                    {"System.Windows.Interactivity", @"PDFSplitter.Resources.System.Windows.Interactivity.dll"},
                };

            // Registered after the dictionary is built and before the App is created, so the first
            // type that needs one of these libraries is already resolvable.
            AppDomain.CurrentDomain.AssemblyResolve += OnResolveAssembly;

            App myProgram = new App();
            myProgram.InitializeComponent();
            myProgram.Run();
        }

        #endregion

        #region Private member static functions

        /// <summary>
        /// Returns null for anything not listed, or when the resource is missing, so the runtime's
        /// normal resolution failure applies.
        /// </summary>
        private static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {
            var thisAssembly = Assembly.GetExecutingAssembly();

            var assemblyName = new AssemblyName(args.Name);
            if (embeddedDlls.ContainsKey(assemblyName.Name) || embeddedDlls.ContainsKey(assemblyName.Name + "-" + assemblyName.Version))
            {
                var resource = embeddedDlls.ContainsKey(assemblyName.Name + "-" + assemblyName.Version)
                    ? embeddedDlls[assemblyName.Name + "-" + assemblyName.Version]
                    : embeddedDlls[assemblyName.Name];
                using (var input = thisAssembly.GetManifestResourceStream(resource))
                {
                    if (input == null)
                    {
                        return null;
                    }

                    var buffer = new byte[input.Length];
                    input.Read(buffer, 0, buffer.Length);

                    // Assembly.Load(byte[]) loads the DLL from memory, so no file needs to be on
                    // disk next to the executable.
                    return Assembly.Load(buffer);
                }
            }
            return null;
        }

        #endregion
    }
}
