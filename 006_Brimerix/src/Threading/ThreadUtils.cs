/*
 * Posts work to a SynchronizationContext and catches and logs any exception the work throws there,
 * so it doesn't propagate through the context.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brimerix.Errors;
using Brimerix.UiCommon;

namespace Brimerix.Threading
{
    public class ThreadUtils
    {
        public static void PostCatchLog(SynchronizationContext context, Action func)
        {
            // Post queues the delegate and returns without waiting. Exceptions thrown by func are
            // caught and logged inside the posted delegate.
            context.Post(state =>
            {
                try
                {
                    func();
                }
                catch (Exception e)
                {
                    Logger.Log("failed calling method: " + ExceptionUtils.ToStringNoStack(e));
                }
            },
            null);
        }

        public static void PostCatchLog(SynchronizationContext context, Func<Task> func)
        {
            // The posted lambda is async void. Because func is awaited inside the try, exceptions
            // thrown after its first await are caught and logged as well.
            context.Post(async state =>
                {
                    try
                    {
                        await func();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("failed calling method: " + ExceptionUtils.ToStringNoStack(ex));
                    }
                },
                null);
        }
    }
}
