/*
 * Runs delegates on one shared WPF dispatcher held in a static field, or directly on the calling
 * thread when no dispatcher is stored. EnsureDispatcher must run on the intended UI thread to fill
 * the field, and ClearDispatcher empties it. The Run and RunAsync methods queue work without
 * waiting, while the Invoke methods block until the delegate finishes.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

public static class DispatcherHelper {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static Dispatcher dispatcher;

    public static Dispatcher GetDispatcher() { return dispatcher; }
    private static void SetDispatcher(Dispatcher value) { dispatcher = value; }

    /// <summary>
    /// Runs inline when there is no dispatcher or the caller is already on its thread; otherwise it
    /// queues the action at BeginInvoke's default priority and returns without waiting.
    /// </summary>
    public static void Run(Action action) {
        if (GetDispatcher() == null || GetDispatcher().CheckAccess()) {
            action();
            return;
        }
        GetDispatcher().BeginInvoke(action, Array.Empty<object>());
    }

    /// <summary>
    /// Unlike Run, it queues even when called from the dispatcher thread, using Send priority. It
    /// returns null after running inline when no dispatcher is stored, so callers must check for
    /// null.
    /// </summary>
    public static DispatcherOperation RunAsync(Action action) {
        if (GetDispatcher() != null) {
            return GetDispatcher().BeginInvoke(action, DispatcherPriority.Send, Array.Empty<object>());
        }
        action();
        return null;
    }

    public static DispatcherOperation RunAsyncWithPriority(Action action, DispatcherPriority priority) {
        if (GetDispatcher() != null) {
            return GetDispatcher().BeginInvoke(action, priority, Array.Empty<object>());
        }
        action();
        return null;
    }

    /// <summary>
    /// Blocks the calling thread until the dispatcher has run the action.
    /// </summary>
    public static void InvokeIfNeeded(Action action) {
        if (GetDispatcher() == null || GetDispatcher().CheckAccess()) {
            action();
            return;
        }
        GetDispatcher().Invoke(action);
    }

    /// <summary>
    /// Calls the dispatcher's Invoke even when already on its thread, skipping the CheckAccess test
    /// used by InvokeIfNeeded.
    /// </summary>
    public static void Invoke(Action action) {
        if (GetDispatcher() == null) {
            action();
            return;
        }
        GetDispatcher().Invoke(action);
    }

    public static void InvokeWithPriority(Action action, DispatcherPriority priority) {
        if (GetDispatcher() == null) {
            action();
            return;
        }
        GetDispatcher().Invoke(action, priority, CancellationToken.None);
    }

    public static void InvokeWithCancellation(Action action, CancellationToken token) {
        if (GetDispatcher() == null) {
            action();
            return;
        }
        GetDispatcher().Invoke(action, DispatcherPriority.Send, token);
    }

    public static void InvokeWithPriorityAndCancellation(Action action, DispatcherPriority priority, CancellationToken token) {
        if (GetDispatcher() == null) {
            action();
            return;
        }
        GetDispatcher().Invoke(action, priority, token);
    }

    /// <summary>
    /// Returns the delegate's value, computed on the dispatcher thread when one is stored,
    /// otherwise inline.
    /// </summary>
    public static T InvokeFunc<T>(Func<T> func, DispatcherPriority priority) {
        if (GetDispatcher() == null) {
            return func();
        }
        return GetDispatcher().Invoke(func, priority, CancellationToken.None);
    }

    /// <summary>
    /// Keeps the stored dispatcher while its thread is alive. If that thread has ended, the next
    /// call captures the current thread's dispatcher, creating one for that thread if it has none.
    /// </summary>
    public static void EnsureDispatcher() {
        if (GetDispatcher() != null && GetDispatcher().Thread.IsAlive) {
            return;
        }
        SetDispatcher(Dispatcher.CurrentDispatcher);
    }

    public static void ClearDispatcher() {
        SetDispatcher(null);
    }
}
