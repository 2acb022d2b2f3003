/*
 * Code-behind for the warning window. It binds the window to the supplied SplitterWarningViewModel
 * and closes the window on its close button.
 */
using System.Windows;
using PDFSplitter.ViewModels;

namespace PDFSplitter.Views
{
    /// <summary>
    /// Interaction logic for SplitterWarningView.xaml
    /// </summary>
    public partial class CombinerWarningWindow
    {
        public CombinerWarningWindow(SplitterWarningViewModel splitterWarningViewModel)
        {
            InitializeComponent();
            // The DataContext is set after InitializeComponent, so the XAML bindings read this
            // view model's title, messages and errors.
            this.DataContext = splitterWarningViewModel;
        }

        #region Private member functions

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
