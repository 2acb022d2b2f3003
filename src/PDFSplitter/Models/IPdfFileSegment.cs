/*
 * A page range within a PDF, given by its first and last page.
 */
namespace PDFSplitter.Models
{
    public interface IPdfFileSegment
    {
        int PageFrom { get; set; }

        int PageTo { get; set; }
    }
}
