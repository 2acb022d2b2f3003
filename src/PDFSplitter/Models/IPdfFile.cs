/*
 * Read-only facts about an opened PDF: its path, page count and password.
 */
namespace PDFSplitter.Models
{
    public interface IPdfFile
    {
        string FileName { get; }

        int NumberOfPages { get; }

        string Password { get; }
    }
}
