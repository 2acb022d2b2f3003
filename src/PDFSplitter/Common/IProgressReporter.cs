/*
 * Contract for starting, updating and stopping a progress percentage with a status message.
 */
namespace PDFSplitter.Common
{
    public interface IProgressReporter
    {
        void StartProgressReporting();

        void ChangeMessage(string message);

        void ChangeProgress(int progress, string message);

        void StopProgressReporting();
    }
}
