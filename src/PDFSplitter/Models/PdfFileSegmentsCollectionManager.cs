/*
 * Keeps the page ranges in an ObservableCollection, so bound lists follow adds, removals and
 * moves, and keeps the selection as a separate list. Only replacing the selection raises
 * PropertyChanged, since the collection raises its own change events. Sorting reorders the
 * existing collection in place instead of swapping in a new one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SimpleMvvmToolkit;

namespace PDFSplitter.Models
{
    public class PdfFileSegmentsCollectionManager : ViewModelBase<PdfFileSegmentsCollectionManager>, IPdfFileSegmentsCollectionManager
    {
        #region Private member variables

        private IList<IPdfFileSegment> selectedPdfFileSegments;

        #endregion

        public PdfFileSegmentsCollectionManager()
        {
            this.PdfFileSegments = new ObservableCollection<IPdfFileSegment>();
            this.selectedPdfFileSegments = new List<IPdfFileSegment>();
        }

        #region Public member properties

        public ObservableCollection<IPdfFileSegment> PdfFileSegments { get; }

        public IList<IPdfFileSegment> SelectedPdfFileSegments
        {
            get { return this.selectedPdfFileSegments; }

            set
            {
                // The comparison is by reference: assigning a new list with the same items still
                // notifies, but assigning the same list again does not.
                if (this.selectedPdfFileSegments != value)
                {
                    this.selectedPdfFileSegments = value;
                    NotifyPropertyChanged(m => m.SelectedPdfFileSegments);
                }
            }
        }

        public int Count { get { return this.PdfFileSegments.Count; } }

        #endregion

        #region Public member functions

        public void Add(IPdfFileSegment segment)
        {
            this.PdfFileSegments.Add(segment);
        }

        public void Clear()
        {
            this.PdfFileSegments.Clear();
        }

        public void RemoveSelected()
        {
            foreach (var segment in this.SelectedPdfFileSegments.ToList())
            {
                this.PdfFileSegments.Remove(segment);
            }

            // A fresh empty list is assigned instead of clearing the old one, so the setter sees a
            // new reference and raises PropertyChanged.
            this.SelectedPdfFileSegments = new List<IPdfFileSegment>();
        }

        public void OrderBy(Func<IPdfFileSegment, object> keySelector, bool ascending)
        {
            // OrderBy and OrderByDescending are stable, so equal keys keep their current relative
            // order.
            var ordered = ascending ? this.PdfFileSegments.OrderBy(keySelector).ToList() : this.PdfFileSegments.OrderByDescending(keySelector).ToList();
            for (var index = 0; index < ordered.Count; index++)
            {
                // Each step brings the item that belongs at index there, and earlier positions are
                // already final. For PageFrom 3,1,2 ascending: 1 moves to 0, giving 1,3,2; then 2
                // moves to 1, giving 1,2,3.
                this.PdfFileSegments.Move(this.PdfFileSegments.IndexOf(ordered[index]), index);
            }
        }

        #endregion
    }
}
