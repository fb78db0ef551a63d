/*
 * Wraps one exception in event arguments so that an error can be passed to event handlers.
 */
using System;

namespace SCDesigner.App.AppCode
{
    public class BackgroundWorkerErrorEventArgs : EventArgs
    {
        public Exception Error;

        public BackgroundWorkerErrorEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
