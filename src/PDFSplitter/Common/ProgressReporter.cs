/*
 * Exposes a progress percentage and a status message as bindable properties that raise
 * PropertyChanged only when a value really changes. Starting and stopping both set the pair back
 * to 0 and an empty string, so a bound view shows nothing between runs.
 */
using SimpleMvvmToolkit;

namespace PDFSplitter.Common
{
    public class ProgressReporter : ViewModelBase<ProgressReporter>, IProgressReporter
    {
        #region Private member variables

        private int progress;
        private string message;

        #endregion

        #region Public member properties

        public int Progress
        {
            get { return this.progress; }

            // The private setter leaves the IProgressReporter methods as the only way for other
            // classes to change the value.
            private set
            {
                if (this.progress != value)
                {
                    this.progress = value;
                    NotifyPropertyChanged(m => m.Progress);
                }
            }
        }

        public string Message
        {
            get { return this.message; }

            private set
            {
                if (this.message != value)
                {
                    this.message = value;
                    NotifyPropertyChanged(m => m.Message);
                }
            }
        }

        #endregion

        #region Public member functions

        public void StartProgressReporting()
        {
            this.ChangeProgress(0, string.Empty);
        }

        public void ChangeMessage(string message)
        {
            this.Message = message;
        }

        public void ChangeProgress(int progress, string message)
        {
            // Progress is set before Message, so a listener on Progress still sees the previous
            // message.
            this.Progress = progress;
            this.Message = message;
        }

        public void StopProgressReporting()
        {
            this.ChangeProgress(0, string.Empty);
        }

        #endregion
    }
}
