/*
 * Exception whose message is "file: reason", optionally wrapping the failure that caused it.
 */
using System;

namespace PDFSplitter.Common
{
    public class IncorrectPdfFileException : Exception
    {
        public IncorrectPdfFileException(string fileName, string reason, Exception innerException = null)
            : base(fileName + ": " + reason, innerException)
        {
        }
    }
}
