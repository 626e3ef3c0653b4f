/*
 * Base view model for an editable shape style nested inside the parametric thread shape model,
 * turning a native model pointer into a bindable object. Construction wraps the pointer in a
 * ShapeStyleModelHandle, views the same address as an observable proxy and attaches a
 * ShapeStyleModelObserver to it. Subclasses add teardown delegates through
 * RegisterPropertyDestroyer. Dispose(true) runs those once, then disposes the observer and then
 * the handle. Unlike the sibling bases, it also exposes IsInvalid, and its boolean getters are
 * marshaled as single bytes.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Markup;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ShapeStyleViewModelBase : IViewModelBase, System.IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe ShapeStyleViewModelBase(IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* pNativeModel)
        {
            // The handle is built before the observer, and disposal undoes them in the opposite
            // order.
            this.m_spNativeModel = new ShapeStyleModelHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new ShapeStyleModelObserver(this.m_pModelProxy);
            this.DoConstructor();
        }
        private void DoConstructor()
        {
        }
        private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandlers;
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // The accessor locks on this instance, so concurrent subscribes and unsubscribes
            // cannot overwrite each other's result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // Combine with a null list returns the handler itself. Remove of the last handler
                // returns null.
                m_PropertyChangedHandlers = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(m_PropertyChangedHandlers, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                m_PropertyChangedHandlers = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(m_PropertyChangedHandlers, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName()]
        protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A local copy guards against a concurrent remove between the null check and the call.
            // Subscribers run in the order they were added.
            System.ComponentModel.PropertyChangedEventHandler handler = this.m_PropertyChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The sender is always this instance.
            this.raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        public virtual bool HasErrors
        {
            // Marshals the returned bool as one byte rather than the four-byte Win32 BOOL default.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }

        private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChangedHandlers;
        public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                m_ErrorsChangedHandlers = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChangedHandlers, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                m_ErrorsChangedHandlers = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChangedHandlers, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName()]
        protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            // The same copy-then-check pattern as the PropertyChanged raise.
            System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.m_ErrorsChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        public void RaiseErrorsChanged(string propertyName)
        {
            this.raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }
        public bool IsInvalid
        {
            // Also returned as a one-byte bool when marshaled.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        /// <summary>
        /// Owns the native record for the shape style model and is released last in Dispose(true).
        /// </summary>
        protected readonly ShapeStyleModelHandle m_spNativeModel;
        [Browsable(false)]
        public unsafe IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* RawNativeModel
        {
            get {
                // Valid only before Dispose. After that the handle's record pointer is null and
                // this dereference faults.
                IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* ret = this.m_spNativeModel.GetNativeModel();
                GC.KeepAlive(this);
                return ret;
            }
        }
        private readonly ShapeStyleModelObserver m_spModelObserver;
        /// <summary>
        /// The model address reinterpreted as its proxy. It is not released on its own.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private bool m_IsDisposed;
        /// <summary>
        /// Combined teardowns, invoked in the order registered.
        /// </summary>
        private System.Action m_PropertyDestroyer;
        protected void RegisterPropertyDestroyer(System.Action destroyer)
        {
            // Equality here means the same method on the same target. A second registration of an
            // identical delegate is dropped, so each teardown runs at most once per Dispose.
            if ((this.m_PropertyDestroyer == null)
                        || (Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)) {
                this.m_PropertyDestroyer = ((System.Action)(System.Delegate.Combine(this.m_PropertyDestroyer, destroyer)));
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Every property reports no error: both this member and the indexer return an empty
        /// string.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }
        string System.ComponentModel.IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Gives null, not an empty collection, for every property name.
        /// </summary>
        System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void MarkDisposeObject()
        {
            // The guard makes repeat Dispose calls skip the teardowns. Setting the delegate to
            // null afterwards drops the references to its targets.
            if (!this.m_IsDisposed) {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null) {
                    // An exception here stops the remaining teardowns, but Dispose's finally
                    // blocks still release the observer and the handle.
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }
        /// <summary>
        /// Lets the nested finally blocks deal with corrupted-state exceptions from native calls on
        /// .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing) {
                // Nesting each step in try/finally keeps the later releases running even when an
                // earlier step throws.
                try {
                    this.MarkDisposeObject();
                }
                finally {
                    try {
                        this.m_spModelObserver.Dispose();
                    }
                    finally {
                        try {
                            this.m_spNativeModel.Dispose();
                        }
                        finally {
                        }
                    }
                }
            }
        }
        public void Dispose()
        {
            // Runs the disposing path, then tells the runtime not to finalize this object.
            // KeepAlive holds the reference until both calls return.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}

#pragma warning restore
