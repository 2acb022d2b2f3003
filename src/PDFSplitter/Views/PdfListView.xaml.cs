/*
 * Code-behind for the segment grid. It forwards grid events to the PdfSegmentsViewModel found in
 * layoutGrid's DataContext: selection changes, sort requests and removals. It also clears the
 * selection when the click lands outside a cell.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PDFSplitter.Locators;
using PDFSplitter.Models;

namespace PDFSplitter.Views
{
    /// <summary>
    ///     Interaction logic for PdfSegmentsListView.xaml
    /// </summary>
    public partial class PdfListView
    {
        #region Private member functions

        public PdfListView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                Resources.Add("Locator", new ViewModelLocator());
            }

            InitializeComponent();
        }

        /// <summary>
        /// A click whose element is not directly inside a DataGridCell, such as the empty area
        /// below the rows, clears both the selected items and the selected cells.
        /// </summary>
        private void dg_pdfFiles_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGrid = sender as DataGrid;
            var depObj = e.MouseDevice.DirectlyOver as FrameworkElement;
            if (!(depObj.Parent is DataGridCell) && dataGrid != null)
            {
                dataGrid.SelectedItems.Clear();
                dataGrid.SelectedCells.Clear();
            }
        }

        private void dg_pdfFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = (PDFSplitter.ViewModels.PdfSegmentsViewModel) this.layoutGrid.DataContext;
            // The manager receives a new list on each change, and the view model watches this
            // property to refresh CanDelete and the other button flags.
            viewModel.PdfFileSegmentsCollectionManager.SelectedPdfFileSegments = this.dg_pdfFiles.SelectedItems.Cast<IPdfFileSegment>().ToList();
        }

        private void OnSorting(object sender, DataGridSortingEventArgs e)
        {
            var viewModel = (PDFSplitter.ViewModels.PdfSegmentsViewModel) this.layoutGrid.DataContext;
            // The header text is the lookup key for the view model's sort table. Setting Handled
            // suppresses the DataGrid's own sort, so the order comes only from the manager.
            viewModel.Sort(e.Column.Header.ToString());
            e.Handled = true;
        }

        private void Btn_Remove_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = (PDFSplitter.ViewModels.PdfSegmentsViewModel) this.layoutGrid.DataContext;
            viewModel.RemoveSegments();
            // Refresh forces the grid to re-read the collection after the selected segments are
            // removed.
            this.dg_pdfFiles.Items.Refresh();
        }

        #endregion
    }
}
