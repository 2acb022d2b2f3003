using System.ComponentModel;

namespace PDFSplitter.Common
{
    public interface IProgressReporter : INotifyPropertyChanged
    {
        int Progress { get; }

        string Message { get; }

        void StartProgressReporting();

        void ChangeMessage(string message);

        void ChangeProgress(int progress, string message);

        void StopProgressReporting();
    }
}
