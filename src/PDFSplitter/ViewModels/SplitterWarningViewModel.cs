/*
 * Holds the title, the two message texts and the errors shown by the warning window, and can copy
 * full error details to the clipboard. The errors are copied into a new list at construction, so
 * later changes to the caller's collection do not affect the dialog.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using PDFSplitter.Common;
using SimpleMvvmToolkit;

namespace PDFSplitter.ViewModels
{
    public class SplitterWarningViewModel : ViewModelBase<SplitterWarningViewModel>
    {
        public SplitterWarningViewModel(string title, string messageUp, string messageDown, IEnumerable<IncorrectPdfFileException> listOfErrors)
        {
            MessageUp = messageUp;
            MessageDown = messageDown;
            Title = title;
            // The List constructor throws ArgumentNullException when listOfErrors is null.
            ListOfErrors = new List<IncorrectPdfFileException>(listOfErrors);
        }

        #region Public member properties

        public string MessageUp { get; }
        public string MessageDown { get; }
        public string Title { get; }
        public IList<IncorrectPdfFileException> ListOfErrors { get; }

        #endregion

        #region Public member functions

        public void CopyMoreInformationToClipboard()
        {
            var sb = new StringBuilder();

            foreach (var exception in ListOfErrors)
            {
                // Exception.ToString includes the type, message and stack trace. Each error is
                // followed by a blank line to separate entries in the pasted text.
                sb.AppendLine(exception.ToString());
                sb.AppendLine();
            }

            Clipboard.SetText(sb.ToString());
        }

        #endregion
    }
}
