/*
 * Base view model for the trapezoidal thread profile, wrapping the native trapezoidal model for
 * data binding. The constructor takes the model pointer into a TrapezoidalModelHandle and attaches
 * a TrapezoidalModelObserver to the same address read as an observable proxy. The derived
 * trapezoidal view model registers five teardowns. Dispose(true) runs them once in that order,
 * then disposes the observer and finally the handle. PropertyChanged and ErrorsChanged are backed
 * by delegate fields guarded by instance locks.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Resources;
using System.ComponentModel;
using System.Windows.Markup;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class TrapezoidalViewModelBase : IViewModelBase, System.IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe TrapezoidalViewModelBase(IToolpathLatheThreadCustomShapeParametricTrapezoidal* pNativeModel)
        {
            // Made before the observer and released after it in Dispose(true).
            this.m_spNativeModel = new TrapezoidalModelHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new TrapezoidalModelObserver(this.m_pModelProxy);
            this.DoConstructor();
        }
        private void DoConstructor()
        {
        }
        private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandlers;
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // The instance lock makes the read, combine and store sequence atomic with respect to
            // other adds and removes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // An empty list plus one handler gives that handler. Removing the only handler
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
            // Reads the list once into a local, so a concurrent removal after the null check
            // cannot make the call hit null.
            System.ComponentModel.PropertyChangedEventHandler handler = this.m_PropertyChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The trapezoidal teardowns pass names such as TopRadius or BottomWidth here once the
            // backing field is null.
            this.raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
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
            // The same single-read pattern as the PropertyChanged raise.
            System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.m_ErrorsChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        /// <summary>
        /// Holds the native trapezoidal model record and is the last thing released in
        /// Dispose(true).
        /// </summary>
        protected readonly TrapezoidalModelHandle m_spNativeModel;
        [Browsable(false)]
        public unsafe IToolpathLatheThreadCustomShapeParametricTrapezoidal* RawNativeModel
        {
            get {
                // Callable only until Dispose, after which the handle's record pointer is null.
                IToolpathLatheThreadCustomShapeParametricTrapezoidal* ret = this.m_spNativeModel.GetNativeModel();
                GC.KeepAlive(this);
                return ret;
            }
        }
        private readonly TrapezoidalModelObserver m_spModelObserver;
        /// <summary>
        /// The model pointer reinterpreted as its proxy. It is kept as is through Dispose.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private bool m_IsDisposed;
        /// <summary>
        /// Teardowns combined in registration order. For the trapezoidal view model the order runs
        /// from TopRadius through BottomWidth.
        /// </summary>
        private System.Action m_PropertyDestroyer;
        protected void RegisterPropertyDestroyer(System.Action destroyer)
        {
            // Delegate equality means the same method on the same object. A duplicate is ignored,
            // so A, B, A registered becomes A, B.
            if ((this.m_PropertyDestroyer == null)
                        || (Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)) {
                this.m_PropertyDestroyer = ((System.Action)(System.Delegate.Combine(this.m_PropertyDestroyer, destroyer)));
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }
        /// <summary>
        /// An empty string for Error and for every property name means IDataErrorInfo sees no
        /// errors.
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
        /// Null is returned instead of an empty collection for any property name.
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
            // The flag turns repeat calls into no-ops. Clearing the delegate after the run
            // releases the teardown targets.
            if (!this.m_IsDisposed) {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null) {
                    // An exception from one teardown skips the ones after it. Because the flag is
                    // already set, they will not be retried, and Dispose's finally blocks still
                    // release the observer and the handle.
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }
        /// <summary>
        /// On .NET Framework this lets corrupted-state exceptions from native code reach this
        /// method's exception handling.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing) {
                // Each release is placed in the finally of the step before it, so one failure does
                // not leak the remaining native records.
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
            // Performs the disposing path, then suppresses finalization so a later finalizer call
            // cannot repeat the work. KeepAlive prevents collection before both have returned.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
        public void RaiseErrorsChanged(string propertyName)
        {
            this.raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }
    }
}

#pragma warning restore
