namespace PelvaVo.Extensions
{
    public static class TaskExtensions
    {

        /// <summary>
        /// The task argument is never awaited; this only polls until predicate returns true,
        /// checking first so an already-true predicate returns at once.
        /// </summary>
        public static async Task WaitWhileAsync(this Task task, Func<bool> predicate, TimeSpan? pollTime = null)
        {
            while (!predicate())
            {
                // Default poll interval is 500 ms when none is given.
                await Task.Delay(pollTime ?? TimeSpan.FromMilliseconds(500));
            }
        }

        /// <summary>
        /// Creates a debounced version of the specified action, which delays execution until a specified period of
        /// inactivity has elapsed since the last invocation.
        /// </summary>
        /// <remarks>This method is useful for scenarios such as handling rapid user input or event
        /// notifications, where invoking the action immediately on each call is unnecessary or undesirable. Only the
        /// final invocation within the debounce window will execute the action.</remarks>
        /// <typeparam name="T">The type of the argument passed to the action.</typeparam>
        /// <param name="func">The action to debounce. This action will be invoked only after the specified debounce interval has passed
        /// without new invocations.</param>
        /// <param name="milliseconds">The debounce interval, in milliseconds, that must pass without new invocations before the action is
        /// executed.</param>
        /// <returns>A delegate that, when invoked, will defer execution of the original action until the debounce interval has
        /// elapsed without further invocations.</returns>
        public static Action<T> Debounce<T>(this Action<T> func, int milliseconds = 300)
        {
            // Call counter shared by every invocation of the returned delegate; each call takes a
            // ticket and only the latest ticket may run.
            int last = 0;

            return arg =>
            {
                // Atomic increment so concurrent callers each get a distinct ticket.
                var current = Interlocked.Increment(ref last);
                _ = Task.Delay(milliseconds).ContinueWith(task =>
               {
                   // Runs only if no later call arrived during the delay. With a 300 ms window,
                   // calls at 0 ms and 100 ms give tickets 1 and 2, and only ticket 2 fires, near
                   // 400 ms. The action runs on a thread-pool continuation, not the caller's
                   // thread.
                   if (current == last) func(arg);
                   task.Dispose();
               });
            };
        }

        /// <summary>
        /// Creates an asynchronous function that debounces invocations of the specified function, ensuring that only the
        /// last call within the specified interval is executed.
        /// </summary>
        /// <remarks>This method is useful for scenarios such as handling rapid user input or events where
        /// only the final invocation matters. All but the last call within the debounce window are ignored, reducing
        /// unnecessary or redundant executions.</remarks>
        /// <typeparam name="T">The type of the argument passed to the function.</typeparam>
        /// <param name="func">The asynchronous function to be debounced. This function will be invoked only after the specified debounce
        /// interval has passed without further calls.</param>
        /// <param name="milliseconds">The debounce interval, in milliseconds, that must elapse without new invocations before the function is
        /// executed. The default is 500 milliseconds.</param>
        /// <returns>A delegate that, when invoked, will asynchronously call the specified function only once after the debounce
        /// interval has elapsed since the last call.</returns>
        public static Func<T, Task> DebounceAsync<T>(this Func<T, Task> func, int milliseconds = 500)
        {
            // Same ticket scheme as Debounce, with a 500 ms default window.
            int last = 0;

            return async arg =>
            {
                var current = Interlocked.Increment(ref last);
                // ContinueWith with an async lambda returns a nested task; it is unwrapped so the
                // await also waits for func to finish and observes its exceptions.
                await Task.Delay(milliseconds).ContinueWith(async task =>
                {
                    // Superseded calls complete without invoking func.
                    if (current == last) await func(arg);
                    task.Dispose();
                }).Unwrap();
            };
        }
    }
}
