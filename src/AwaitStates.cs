/*
 * Defines three sealed classes that each hold integer state fields and derive from the generic
 * awaiter base while implementing the same four marker interfaces. Each constructor stores the
 * state it is given and records the managed ID of the thread that built the object. Apart from
 * those two assignments, nothing here reads or writes the other fields. The base class and
 * interfaces are empty, so they add no members or obligations.
 */
using System.Diagnostics;
using System.Threading;

internal static class AwaitStates {
    /// <summary>
    /// Holds the most fields of the three: a public integer result, a counter, an index, a step and
    /// a reference to another integer result source.
    /// </summary>
    internal sealed class IntStateMachine : AwaiterBase<int>, IAwaiter, IResultSource<int>, IContinuation, IStateMachineBox {
        private int state;
        private int current;
        private int initialThreadId;
        private int parameter;
        public int Result;
        private int counter;
        private int index;
        private IResultSource<int> awaiter;
        private int step;
        [DebuggerHidden]
        public IntStateMachine(int initialState) {
            state = initialState;
            // The thread ID is taken when the constructor runs, so it records the creating thread
            // even if the object is later used from another thread.
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }

    /// <summary>
    /// Private to the enclosing class and has only the four core fields, with no result, counter or
    /// stored result source.
    /// </summary>
    private sealed class IntStateBase : AwaiterBase<int>, IAwaiter, IResultSource<int>, IContinuation, IStateMachineBox {
        private int state;
        private int current;
        private int initialThreadId;
        private int parameter;
        [DebuggerHidden]
        public IntStateBase(int initialState) {
            state = initialState;
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }

    /// <summary>
    /// Same as the state machine class above, minus its index and step fields.
    /// </summary>
    internal sealed class IntStateBox : AwaiterBase<int>, IAwaiter, IResultSource<int>, IContinuation, IStateMachineBox {
        private int state;
        private int current;
        private int initialThreadId;
        private int parameter;
        public int Result;
        private int counter;
        private IResultSource<int> awaiter;
        [DebuggerHidden]
        public IntStateBox(int initialState) {
            state = initialState;
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }
}

/// <summary>
/// The base class and interfaces below are all empty, so the classes above only gain these types
/// for type checks and casts.
/// </summary>
internal abstract class AwaiterBase<T> { }

internal interface IAwaiter { }

internal interface IResultSource<T> { }

internal interface IContinuation { }

internal interface IStateMachineBox { }
