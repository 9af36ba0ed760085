using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

public static class DispatcherHelper {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static Dispatcher dispatcher;

    public static Dispatcher GetDispatcher() { return dispatcher; }
    private static void SetDispatcher(Dispatcher e) { dispatcher = e; }

    /// <summary>
    /// Runs the action at once when there is no dispatcher or when already on its thread. Otherwise
    /// it queues the action at Normal priority and returns without waiting for it to run.
    /// </summary>
    public static void Run(Action e) {
        if (GetDispatcher() == null || GetDispatcher().CheckAccess()) {
            e();
            return;
        }
        GetDispatcher().BeginInvoke((Delegate)e, Array.Empty<object>());
    }

    /// <summary>
    /// Always queues at Send priority, even from the UI thread. If there is no dispatcher, the
    /// action runs inline and null is returned, so callers must handle a null operation.
    /// </summary>
    public static DispatcherOperation RunAsync(Action e) {
        if (GetDispatcher() != null) {
            return GetDispatcher().BeginInvoke((Delegate)e, DispatcherPriority.Send, Array.Empty<object>());
        }
        e();
        return null;
    }

    public static DispatcherOperation RunAsyncWithPriority(Action e, DispatcherPriority @as) {
        if (GetDispatcher() != null) {
            return GetDispatcher().BeginInvoke((Delegate)e, @as, Array.Empty<object>());
        }
        e();
        return null;
    }

    /// <summary>
    /// Synchronous either way. It blocks the caller until the UI thread has run the action.
    /// </summary>
    public static void InvokeIfNeeded(Action e) {
        if (GetDispatcher() == null || GetDispatcher().CheckAccess()) {
            e();
            return;
        }
        GetDispatcher().Invoke(e);
    }

    /// <summary>
    /// Unlike InvokeIfNeeded, this goes through Dispatcher.Invoke even when already on the UI
    /// thread.
    /// </summary>
    public static void Invoke2(Action e) {
        if (GetDispatcher() == null) {
            e();
            return;
        }
        GetDispatcher().Invoke(e);
    }

    public static void InvokeWithPriority(Action e, DispatcherPriority @as) {
        if (GetDispatcher() == null) {
            e();
            return;
        }
        GetDispatcher().Invoke(e, @as, CancellationToken.None);
    }

    public static void InvokeWithCancellation(Action e, CancellationToken @as) {
        if (GetDispatcher() == null) {
            e();
            return;
        }
        GetDispatcher().Invoke(e, DispatcherPriority.Send, @as);
    }

    public static void InvokeWithPriorityAndCancellation(Action e, DispatcherPriority @as, CancellationToken by) {
        if (GetDispatcher() == null) {
            e();
            return;
        }
        GetDispatcher().Invoke(e, @as, by);
    }

    public static T InvokeFunc<T>(Func<T> e, DispatcherPriority @as) {
        if (GetDispatcher() == null) {
            return e();
        }
        return GetDispatcher().Invoke(e, @as, CancellationToken.None);
    }

    /// <summary>
    /// Keeps the existing dispatcher while its thread is alive. Otherwise it adopts the calling
    /// thread's dispatcher, creating one if that thread has none, so call this from the intended UI
    /// thread.
    /// </summary>
    public static void EnsureDispatcher() {
        if (GetDispatcher() != null && GetDispatcher().Thread.IsAlive) {
            return;
        }
        SetDispatcher(Dispatcher.CurrentDispatcher);
    }

    /// <summary>
    /// After this call, all helpers run actions inline on whichever thread calls them.
    /// </summary>
    public static void ClearDispatcher() {
        SetDispatcher(null);
    }
}
