using System;
using System.Threading;

namespace BrateLin
{
    /// <summary>
    /// The service clients' calls are made outside the caller's SynchronizationContext: under Mono a WinForms
    /// context on the calling thread can leave a call waiting for its reply until the timeout.
    /// </summary>
    internal static class ServiceCall
    {
        internal static T Run<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
