/*
 * Bindable list of page ranges plus the current selection, with operations to add, clear, remove
 * the selected ranges and reorder the ranges by a key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace PDFSplitter.Models
{
    public interface IPdfFileSegmentsCollectionManager : INotifyPropertyChanged
    {
        ObservableCollection<IPdfFileSegment> PdfFileSegments { get; }

        IList<IPdfFileSegment> SelectedPdfFileSegments { get; set; }

        int Count { get; }

        void Add(IPdfFileSegment segment);

        void Clear();

        void RemoveSelected();

        void OrderBy(Func<IPdfFileSegment, object> keySelector, bool ascending);
    }
}
