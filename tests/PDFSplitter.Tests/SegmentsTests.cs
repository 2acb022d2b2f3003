/*
 * Drives the segments view model from ViewModelLocator, together with the segment model. The tests
 * expect repeated sorts on one header to alternate between ascending and descending, removal to
 * drop the selected segments and turn deletion off, splitting to need both an opened file and a
 * segment, and segment ends to stay within the file.
 */
using System.Collections.Generic;
using System.Linq;
using PDFSplitter.Locators;
using PDFSplitter.Models;
using Xunit;

namespace PDFSplitter.Tests
{
    public class SegmentsTests
    {
        private static PdfFileSegment Segment(int pageFrom)
        {
            return new PdfFileSegment(5) { PageFrom = pageFrom };
        }

        [Fact]
        public void SortOnTheSameHeaderOrdersAscendingThenDescending()
        {
            // Each new locator builds its own view model, so the tests share no segments.
            var viewModel = new ViewModelLocator().PdfSegmentsViewModel;
            foreach (var pageFrom in new[] { 3, 1, 2 })
            {
                viewModel.PdfFileSegmentsCollectionManager.Add(Segment(pageFrom));
            }

            // The column is named by its localized header text, here the From page column; the
            // first sort is ascending.
            viewModel.Sort(PDFSplitter.Resources.Resources.PdfListView_View_FromPage);
            Assert.Equal(new[] { 1, 2, 3 }, viewModel.PdfFileSegmentsCollectionManager.PdfFileSegments.Select(s => s.PageFrom));

            viewModel.Sort(PDFSplitter.Resources.Resources.PdfListView_View_FromPage);
            Assert.Equal(new[] { 3, 2, 1 }, viewModel.PdfFileSegmentsCollectionManager.PdfFileSegments.Select(s => s.PageFrom));
        }

        [Fact]
        public void RemoveSegmentsRemovesTheSelectedOnesAndTurnsRemoveOff()
        {
            var viewModel = new ViewModelLocator().PdfSegmentsViewModel;
            var manager = viewModel.PdfFileSegmentsCollectionManager;
            var segments = new[] { Segment(1), Segment(2), Segment(3) };
            foreach (var segment in segments)
            {
                manager.Add(segment);
            }

            manager.SelectedPdfFileSegments = new List<IPdfFileSegment> { segments[0], segments[2] };
            Assert.True(viewModel.CanDelete);

            viewModel.RemoveSegments();

            Assert.Equal(new[] { segments[1] }, manager.PdfFileSegments);
            // RemoveSegments is expected to leave CanDelete false now that the selection is empty.
            Assert.False(viewModel.CanDelete);
        }

        [Fact]
        public void SplitNeedsAFileAndASegment()
        {
            var viewModel = new ViewModelLocator().PdfSegmentsViewModel;
            viewModel.PdfFileSegmentsCollectionManager.Add(Segment(1));
            // Segments without FileToSplit must leave CanSplit false after UpdateButtonState
            // recomputes it.
            viewModel.UpdateButtonState(true);
            Assert.False(viewModel.CanSplit);

            viewModel.PdfFileSegmentsCollectionManager.Clear();
            // Clearing first makes this step a file with no segments: adding is allowed but
            // splitting is not.
            viewModel.FileToSplit = PdfFile.Open(TestPdf.Write(TestPdf.NewFolder(), "a.pdf", 2));
            viewModel.UpdateButtonState(true);
            Assert.False(viewModel.CanSplit);
            Assert.True(viewModel.CanAdd);

            viewModel.PdfFileSegmentsCollectionManager.Add(Segment(1));
            viewModel.UpdateButtonState(true);
            Assert.True(viewModel.CanSplit);
        }

        [Fact]
        public void SegmentCoversTheFileAndItsPagesStayWithinIt()
        {
            var segment = new PdfFileSegment(5);
            Assert.Equal(1, segment.PageFrom);
            Assert.Equal(5, segment.PageTo);

            // 0 and 9 lie outside the five pages and clamp to 1 and 5.
            segment.PageFrom = 0;
            segment.PageTo = 9;
            Assert.Equal(1, segment.PageFrom);
            Assert.Equal(5, segment.PageTo);
        }
    }
}
