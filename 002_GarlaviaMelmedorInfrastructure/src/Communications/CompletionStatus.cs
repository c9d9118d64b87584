/*
 * Delivers a completion value to a handler on the synchronization context of the thread that
 * created the object, such as a UI thread. Report only posts the call and returns at once, so the
 * handler runs later on that context with the value passed to Report.
 */
using System;
using System.Threading;

namespace Garlavia.Melmedor.Infrastructure.Communications
{
    public class CompletionStatus<T> : ICompletionStatus<T>
    {
        #region Properties

        private SynchronizationContext SynchronizationContext { get; set; }

        private Action<T> CompletionHandler { get; set; }

        #endregion

        #region Methods

        public CompletionStatus(Action<T> completionHandler)
        {
            if (completionHandler == null)
            {
                throw new ArgumentNullException("completionHandler");
            }
            SynchronizationContext = SynchronizationContext.Current;

            if (SynchronizationContext == null)
            {
                throw new Exception("Cannot be run on a thread without a SynchronizationContext.");
            }
            CompletionHandler = completionHandler;
        }


        public void Report(T value)
        {
            SynchronizationContext.Post(o => CompletionHandler(value), null);
        }

        #endregion
    }
}
