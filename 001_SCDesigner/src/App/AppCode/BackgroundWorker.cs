using System;
using System.Threading;

namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// Runs work on a background thread. TaskCompleted is raised on that thread when the work
    /// returns, BackgroundError (with BackgroundWorkerErrorEventArgs) when it throws.
    /// </summary>
    public class BackgroundWorker
    {
        public event EventHandler TaskCompleted;
        public event EventHandler BackgroundError;

        private ThreadStart work;
        private Thread thread;

        public BackgroundWorker(ThreadStart work)
        {
            this.work = work;
        }

        public void Start()
        {
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start();
        }

        private void Run()
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                if (BackgroundError != null)
                    BackgroundError(this, new BackgroundWorkerErrorEventArgs(ex));
                return;
            }
            if (TaskCompleted != null)
                TaskCompleted(this, EventArgs.Empty);
        }
    }
}
