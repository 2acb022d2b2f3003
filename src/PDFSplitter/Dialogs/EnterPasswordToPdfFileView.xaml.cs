/*
 * Code-behind for a modal dialog that asks for the password of one PDF file. It shows only the
 * file's name, without its folder, and exposes the typed password. The OK and Cancel buttons set
 * DialogResult, which closes the dialog and makes ShowDialog return true or false.
 */
using System.IO;
using System.Windows;

namespace PDFSplitter.Dialogs
{
    /// <summary>
    /// Interaction logic for EnterPasswordToPdfFileView.xaml
    /// </summary>
    public partial class EnterPasswordToPdfFileView
    {
        public EnterPasswordToPdfFileView(string fileName)
        {
            InitializeComponent();
            // FileInfo.Name drops the directory, so "C:\Docs\report.pdf" is shown as "report.pdf".
            filenameTextBlock.Content = new FileInfo(fileName).Name;
        }

        #region Public member properties

        public string Password { get { return passwordTextBox.Password; } }

        #endregion

        #region Private member functions

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion
    }
}
