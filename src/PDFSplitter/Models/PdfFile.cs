/*
 * Opens a PDF only long enough to read its page count, then keeps the path, the count and the
 * password that later reads of the same file need. For an encrypted file it asks for a password in
 * a dialog on the UI thread and tries again. Read failures come out as IncorrectPdfFileException
 * naming the file.
 */
using System;
using System.Windows;
using iTextSharp.text.pdf;
using PDFSplitter.Common;
using PDFSplitter.Dialogs;

namespace PDFSplitter.Models
{
    public class PdfFile : IPdfFile
    {
        private PdfFile(string fileName, int numberOfPages, string password)
        {
            this.FileName = fileName;
            this.NumberOfPages = numberOfPages;
            this.Password = password;
        }

        #region Public member properties

        public string FileName { get; }

        public int NumberOfPages { get; }

        public string Password { get; }

        #endregion

        #region Public member static functions

        public static IPdfFile Open(string fileName)
        {
            return Open(fileName, null);
        }

        #endregion

        #region Private member static functions

        private static IPdfFile Open(string fileName, string password)
        {
            try
            {
                var reader = new PdfReader(fileName, password);
                try
                {
                    return new PdfFile(fileName, reader.NumberOfPages, password);
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (BadPasswordException)
            {
                var givenPassword = AskForPassword(fileName);
                if (givenPassword == null)
                {
                    throw new IncorrectPdfFileException(fileName, PDFSplitter.Resources.Resources.PdfFile_Open_NoPassword);
                }

                // A wrong password raises BadPasswordException again in this nested call, so the
                // dialog reappears until the file opens or the user cancels.
                return Open(fileName, givenPassword);
            }
            catch (Exception e)
            {
                // Reached for other read errors, such as a file that is not a PDF, and the
                // library's message becomes the reason.
                throw new IncorrectPdfFileException(fileName, e.Message, e);
            }
        }

        private static string AskForPassword(string fileName)
        {
            // Dispatcher.Invoke runs the dialog on the UI thread and blocks until it closes, so
            // Open can be called from another thread.
            return Application.Current.Dispatcher.Invoke(() =>
                {
                    var dialog = new EnterPasswordToPdfFileView(fileName) { Owner = Application.Current.MainWindow };
                    // ShowDialog returns a nullable bool; anything but true, such as closing the
                    // window, counts as a cancel and gives null.
                    return dialog.ShowDialog() == true ? dialog.Password : null;
                });
        }

        #endregion
    }
}
