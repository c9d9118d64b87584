/*
 * Reports progress values to a handler on the synchronization context that is current when the
 * object is constructed, so construction must happen on a thread that has one. Each Report posts
 * the call asynchronously and returns without waiting for the handler to run.
 */
using System;
using System.Threading;

namespace Garlavia.Melmedor.Infrastructure.Communications
{
    public class Progress<T> : IProgress<T>
    {
        #region Properties

        private SynchronizationContext SynchronizationContext { get; set; }

        private Action<T> ProgressHandler { get; set; }

        #endregion

        #region Methods

        public Progress(Action<T> progressHandler)
        {
            if (progressHandler == null)
            {
                throw new ArgumentNullException("progressHandler");
            }
            SynchronizationContext = SynchronizationContext.Current;

            if (SynchronizationContext == null)
            {
                throw new Exception("Cannot be run on a thread without a SynchronizationContext.");
            }
            ProgressHandler = progressHandler;
        }


        public void Report(T value)
        {
            SynchronizationContext.Post(o => ProgressHandler(value), null);
        }

        #endregion
    }
}
