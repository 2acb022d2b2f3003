/*
 * Drives the split window: the user opens one PDF on a worker thread, adds page-range segments,
 * sorts them by column and splits the file into a chosen folder on an STA thread. Every operation
 * turns the buttons off at its start and back on at its end through UpdateButtonState. CanAdd,
 * CanDelete and CanSplit are derived from a remembered master switch plus the current file,
 * segments and selection. syncObject serializes work that comes from the UI thread, dispatcher
 * callbacks and worker threads against the shared file and segment collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Win32;
using PDFSplitter.Common;
using PDFSplitter.Models;
using PDFSplitter.Resources;
using PDFSplitter.Views;
using SimpleMvvmToolkit;

namespace PDFSplitter.ViewModels
{
    public class PdfSegmentsViewModel : ViewModelBase<PdfSegmentsViewModel>
    {
        #region Private member variables

        private bool canAdd;
        private bool canDelete;
        private bool canSplit;

        private IPdfFile fileToSplit;
        private IPdfFileSegmentsCollectionManager pdfFileSegmentsCollectionManager;

        /// <summary>
        /// Guards buttonsEnable, FileToSplit, the segment collection and the sort state against
        /// concurrent access from worker and UI threads.
        /// </summary>
        private readonly object syncObject;

        /// <summary>
        /// Last column sorted, used to decide whether a new Sort call toggles direction or restarts
        /// ascending.
        /// </summary>
        private string columnName;
        /// <summary>
        /// Keyed by the localized column header text, because PdfListView passes the header string
        /// to Sort.
        /// </summary>
        private readonly Dictionary<string, Func<IPdfFileSegment, object>> sortingDefinitionDictionary;

        /// <summary>
        /// Master switch kept so that recomputations triggered by selection changes do not
        /// re-enable buttons while an operation is running.
        /// </summary>
        private bool buttonsEnable;

        #endregion

        public PdfSegmentsViewModel(IProgressReporter progressReporter)
        {
            // initialize members
            this.syncObject = new object();

            // by default we should start with buttons enabled
            this.buttonsEnable = true;

            // disable buttons which cannot be enable
            this.CanAdd = false;
            this.CanSplit = false;
            this.CanDelete = false;

            // create PDF manager
            this.PdfFileSegmentsCollectionManager = new PdfFileSegmentsCollectionManager();
            // Selection changes in the manager re-evaluate CanDelete and the other flags through
            // the private UpdateButtonState.
            this.PdfFileSegmentsCollectionManager.PropertyChanged += this.PdfFileSegmentsCollectionManager_PropertyChanged;

            this.ProgressReporter = progressReporter;

            // A header that is not one of these two keys makes Sort throw KeyNotFoundException at
            // the dictionary lookup.
            this.sortingDefinitionDictionary = new Dictionary<string, Func<IPdfFileSegment, object>>
                {
                    // { column name, function to sort } 
                    {PDFSplitter.Resources.Resources.PdfListView_View_FromPage, file => file.PageFrom},
                    {PDFSplitter.Resources.Resources.PdfListView_View_ToPage, file => file.PageTo},
                };
        }

        #region Public member functions

        /// <summary>
        /// With enable true, a file loaded, no segments and nothing selected, this yields CanAdd
        /// true, CanDelete false and CanSplit false. Passing false forces all three off, whatever
        /// the state.
        /// </summary>
        public void UpdateButtonState(bool buttonsEnable)
        {
            lock (syncObject)
            {
                this.buttonsEnable = buttonsEnable;

                // update disabled buttons first because we must disable something to change selection in data grid
                this.CanAdd = buttonsEnable && this.FileToSplit != null;

                // CanDelete does not depend on a file being loaded, only on at least one selected
                // segment.
                this.CanDelete = buttonsEnable
                                 && this.PdfFileSegmentsCollectionManager.SelectedPdfFileSegments != null
                                 && this.PdfFileSegmentsCollectionManager.SelectedPdfFileSegments.Count > 0;

                // Splitting needs both a loaded file and at least one segment.
                this.CanSplit = buttonsEnable
                                && this.FileToSplit != null
                                && this.PdfFileSegmentsCollectionManager != null
                                && this.PdfFileSegmentsCollectionManager.Count > 0;
            }
        }

        /// <summary>
        /// Clicking "from page" sorts ascending, clicking it again sorts descending, and clicking
        /// "to page" then restarts ascending. The manager reorders itself using the column's key
        /// selector.
        /// </summary>
        public void Sort(string columnName)
        {
            lock (syncObject)
            {
                if (this.columnName == columnName)
                {
                    // change direction
                    this.ascending = !this.ascending;
                }
                else
                {
                    this.ascending = true;
                }
                this.columnName = columnName;

                var func = this.sortingDefinitionDictionary[this.columnName];
                this.PdfFileSegmentsCollectionManager.OrderBy(func, this.ascending);
            }
        }

        #endregion

        public IProgressReporter ProgressReporter { get; }

        #region Private member properties and fields

        /// <summary>
        /// Initial direction; reset to true whenever a different column is chosen.
        /// </summary>
        private bool ascending = true;

        #endregion

        #region Private member functions

        /// <summary>
        /// Reapplies the stored master switch, so state-driven refreshes keep the current enabled
        /// or disabled mode.
        /// </summary>
        private void UpdateButtonState()
        {
            this.UpdateButtonState(this.buttonsEnable);
        }

        /// <summary>
        /// Reacts only to selection changes. Other property notifications from the manager are
        /// ignored here.
        /// </summary>
        private void PdfFileSegmentsCollectionManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPdfFileSegments")
            {
                this.UpdateButtonState();
            }
        }

        #endregion

        #region Public member properties

        public IPdfFile FileToSplit
        {
            get { return this.fileToSplit; }

            set
            {
                // Notification fires only when a different instance is assigned, which keeps
                // bindings from refreshing for the same file.
                if (this.fileToSplit != value)
                {
                    this.fileToSplit = value;
                    NotifyPropertyChanged(m => m.FileToSplit);
                }
            }
        }

        public IPdfFileSegmentsCollectionManager PdfFileSegmentsCollectionManager
        {
            get { return this.pdfFileSegmentsCollectionManager; }

            set
            {
                if (this.pdfFileSegmentsCollectionManager != value)
                {
                    this.pdfFileSegmentsCollectionManager = value;
                    NotifyPropertyChanged(m => m.PdfFileSegmentsCollectionManager);
                }
            }
        }

        public bool CanAdd
        {
            get { return this.canAdd; }

            set
            {
                if (this.canAdd != value)
                {
                    this.canAdd = value;
                    NotifyPropertyChanged(m => m.CanAdd);
                }
            }
        }

        public bool CanDelete
        {
            get { return this.canDelete; }

            set
            {
                if (this.canDelete != value)
                {
                    this.canDelete = value;
                    NotifyPropertyChanged(m => m.CanDelete);
                }
            }
        }

        public bool CanSplit
        {
            get { return this.canSplit; }

            set
            {
                if (this.canSplit != value)
                {
                    this.canSplit = value;
                    NotifyPropertyChanged(m => m.CanSplit);
                }
            }
        }

        /// <summary>
        /// ShowDialog blocks this call until the About window closes.
        /// </summary>
        public void AboutInformation()
        {
            var wnd = new AboutWindowView();
            wnd.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Queued onto the UI thread with BeginInvoke, so the call returns before the segment
        /// exists. The segment is sized from FileToSplit's page count, which requires a loaded
        /// file, a condition that CanAdd enforces.
        /// </summary>
        public void AddFileSegment()
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                lock (this.syncObject)
                {
                    // disable buttons (to avoid double clicking)
                    this.UpdateButtonState(false);

                    var segment = new PdfFileSegment(this.FileToSplit.NumberOfPages);
                    this.PdfFileSegmentsCollectionManager.Add(segment);

                    // enable buttons
                    this.UpdateButtonState(true);
                }
            }));
        }

        #region Public member functions

        /// <summary>
        /// Cancelling the dialog re-enables the buttons at once. On OK, the buttons stay disabled
        /// and ProcessFileToSplit, run on a new thread with the path as its argument, re-enables
        /// them when it finishes.
        /// </summary>
        public void AddFileToSplit()
        {
            // disable buttons
            this.UpdateButtonState(false);

            var openFileDialog = new OpenFileDialog
            {
                DefaultExt = Resources.Resources.PdfFileViewModel_AddFiles_DefaultExtension,
                Filter = Resources.Resources.PdfFileViewModel_AddFiles_Filter,
                Multiselect = false,
                CheckPathExists = true,
                CheckFileExists = true
            };

            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                // now process the files
                new Thread(this.ProcessFileToSplit).Start(openFileDialog.FileName);
            }
            else
            {
                // enable buttons
                this.UpdateButtonState(true);
            }
        }

        #endregion

        #region Private member functions

        private void ProcessFileToSplit(object fileToAddObject)
        {
            // The thread argument arrives as object. A non-string argument becomes null and is
            // treated like an empty path, so nothing is loaded.
            var fileToAdd = fileToAddObject as string;

            if (!string.IsNullOrEmpty(fileToAdd))
            {
                this.UpdateButtonState(false);
                this.ProgressReporter.StartProgressReporting();

                var errors = new List<IncorrectPdfFileException>();

                try
                {
                    // Clearing the remembered column makes the first sort after a new file start
                    // ascending.
                    columnName = string.Empty; // reset view

                    // read file
                    this.ProgressReporter.ChangeMessage(PDFSplitter.Resources.Resources.PdfFileViewModel_ProcessFilesToAdd_Reading + fileToAdd);
                    // If Open throws IncorrectPdfFileException, the following steps are skipped.
                    // The previous file and its segments then stay as they were, because clearing
                    // happens only after a successful open.
                    var pdfFile = PdfFile.Open(fileToAdd);

                    // Clearing and assigning FileToSplit run on the UI thread because they drive
                    // bound controls. They happen asynchronously, so the final button
                    // recomputation on this thread sees the new file only if this callback has
                    // already run.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            lock (this.syncObject)
                            {
                                // clear data grid if all files were read without an error
                                this.PdfFileSegmentsCollectionManager.Clear();

                                // and set the file
                                this.FileToSplit = pdfFile;
                            }
                        }));

                    this.ProgressReporter.ChangeProgress(100, Resources.Resources.PdfFileViewModel_ProcessFilesToAdd_Read + pdfFile.FileName);
                }
                catch (IncorrectPdfFileException e)
                {
                    errors.Add(e);
                }

                // wait for changes
                Thread.Sleep(500);

                // and stop progress reporting
                this.ProgressReporter.StopProgressReporting();

                // show errors, if found
                if (errors.Count > 0)
                {
                    // Errors are collected into a list so that the warning view model can show
                    // them and copy their details.
                    var viewModel = new SplitterWarningViewModel(PDFSplitter.Resources.Resources.PdfFileViewModel_ProcessFilesToAdd_Error,
                                                                 PDFSplitter.Resources.Resources.PdfFileViewModel_ProcessFilesToAdd_Files,
                                                                 PDFSplitter.Resources.Resources.PdfFileViewModel_ProcessFilesToAdd_HaveNotBeenAddedBecauseErrorOccuredDuringFilesProcessing,
                                                                 errors);

                    // The warning window is a UI element, so it is created and shown on the
                    // dispatcher thread rather than this worker thread.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        new CombinerWarningWindow(viewModel).ShowDialog();
                    }));
                }

                // enable buttons
                this.UpdateButtonState(true);
            }
        }

        /// <summary>
        /// Runs under the lock so that removal cannot interleave with a concurrent add or load. The
        /// resulting selection change then recomputes the buttons.
        /// </summary>
        public void RemoveSegments()
        {
            lock (this.syncObject)
            {
                // disable buttons
                this.UpdateButtonState(false);

                this.PdfFileSegmentsCollectionManager.RemoveSelected();

                // enable buttons
                this.UpdateButtonState(true);
            }
        }

        public void Split()
        {
            // disable buttons
            this.UpdateButtonState(false);

            var thread = new Thread(this.SplitPdf);
            // SplitPdf shows a SaveFileDialog and message boxes, and these WPF and common dialogs
            // require a single-threaded-apartment thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Only the folder of the path chosen in the save dialog is used. The file name itself is
        /// not written, which is why the overwrite and existence checks are off. "C:\Out\x.pdf"
        /// gives the target directory "C:\Out". The buttons are re-enabled whether the user splits
        /// or cancels.
        /// </summary>
        private void SplitPdf()
        {
            // disable buttons
            this.UpdateButtonState(false);

            var saveFileDialog = new SaveFileDialog
                {
                    DefaultExt = Resources.Resources.PdfFileViewModel_AddFiles_DefaultExtension,
                    Filter = Resources.Resources.PdfFileViewModel_AddFiles_Filter,
                    CheckFileExists = false,
                    OverwritePrompt = false,
                    FileName = PDFSplitter.Resources.Resources.PdfFileViewModel_SplitPdf_NotNeeded
                };

            var result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                var directory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                Common.PdfSplitter splitter;

                lock (this.syncObject)
                {
                    // The splitter captures the file, the segments and the progress reporter under
                    // the lock. Split itself runs outside it, so UI actions that take the lock are
                    // not blocked during a long split.
                    splitter = new Common.PdfSplitter(this.FileToSplit, this.PdfFileSegmentsCollectionManager, this.ProgressReporter);
                }

                // Split reports its outcome as a bool, which selects the success or failure
                // message below.
                var success = splitter.Split(directory);

                if (success)
                {
                    MessageBox.Show(Resources.Resources.PdfFileViewModel_CombinePdfs_FilesCombinedSuccessfully, Resources.Resources.PdfFileViewModel_CombinePdfs_TaskCompleted, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(Resources.Resources.PdfFileViewModel_CombinePdfs_FilesNotCombined, Resources.Resources.PdfFileViewModel_CombinePdfs_TaskNotCompleted, MessageBoxButton.OK, MessageBoxImage.Error);    
                }
            }

            // enable buttons
            this.UpdateButtonState(true);
        }

        #endregion
    }
}
