/*
 * Base view model for the square thread profile, linking a bindable managed object to the native
 * square model. The constructor wraps the model pointer in a ParametricSquareHandle and attaches a
 * ParametricSquareObserver to the same address viewed as an observable proxy. Derived classes,
 * such as the square profile view model with its width and height values, register teardown
 * delegates. Dispose(true) runs those once, then disposes the observer and then the handle. The
 * change events use locked accessors, and the error-info members report no errors.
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
    public partial class SquareViewModelBase : IViewModelBase, System.IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe SquareViewModelBase(IToolpathLatheThreadCustomShapeParametricSquare* pNativeModel)
        {
            // Created before the observer; disposal releases the observer first and this handle
            // second.
            this.m_spNativeModel = new ParametricSquareHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new ParametricSquareObserver(this.m_pModelProxy);
            this.DoConstructor();
        }
        private void DoConstructor()
        {
        }
        private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandlers;
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Locks on this instance so that two threads changing subscriptions cannot lose a
            // handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                // Adding to an empty list yields the handler alone, and removing the last one sets
                // the field back to null.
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
            // The handler list is copied before the check, so an unsubscribe on another thread
            // cannot cause a null call.
            System.ComponentModel.PropertyChangedEventHandler handler = this.m_PropertyChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // Derived teardowns call this with the name of the property they have just set to
            // null, such as Width or Height.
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
            // Follows the same copy-before-invoke rule as raise_PropertyChanged.
            System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.m_ErrorsChangedHandlers;
            if ((handler != null)) {
                handler.Invoke(sender, e);
            }
        }
        protected readonly ParametricSquareHandle m_spNativeModel;
        [Browsable(false)]
        public unsafe IToolpathLatheThreadCustomShapeParametricSquare* RawNativeModel
        {
            get {
                // Works only before Dispose, since disposing the handle nulls the record pointer
                // this reads through.
                IToolpathLatheThreadCustomShapeParametricSquare* ret = this.m_spNativeModel.GetNativeModel();
                GC.KeepAlive(this);
                return ret;
            }
        }
        private readonly ParametricSquareObserver m_spModelObserver;
        /// <summary>
        /// The model address viewed as its observable proxy. Dispose does not touch it.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private bool m_IsDisposed;
        /// <summary>
        /// One multicast delegate holding every registered teardown. For the square view model it
        /// runs Width's teardown, then Height's.
        /// </summary>
        private System.Action m_PropertyDestroyer;
        protected void RegisterPropertyDestroyer(System.Action destroyer)
        {
            // A delegate already present (same method, same target) is not added again.
            // Registering X, Y and then X leaves X, Y.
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
        /// Error and the per-property indexer both return an empty string, which IDataErrorInfo
        /// treats as no error.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }
        string System.ComponentModel.IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }
        System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // Null rather than an empty sequence, whatever the property name.
            return null;
        }
        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void MarkDisposeObject()
        {
            // The first call sets the flag and runs the teardowns, and later calls do nothing. The
            // delegate is then cleared to drop its references.
            if (!this.m_IsDisposed) {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null) {
                    // If a teardown throws, the remaining ones are skipped, but the flag stays set
                    // and Dispose's finally blocks still run.
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }
        /// <summary>
        /// Lets this method's handlers and finally blocks take part in corrupted-state exceptions
        /// on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing) {
                // The three releases are nested so that each one still runs when the step before
                // it throws.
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
            // After disposing, finalization is suppressed so a later finalizer call cannot repeat
            // the work, and KeepAlive holds this instance until then.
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
