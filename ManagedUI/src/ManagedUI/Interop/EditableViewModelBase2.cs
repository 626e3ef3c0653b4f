/*
 * Base for the feed rate unit view models. It holds a counted handle to the host model, an
 * observer on that model's proxy, and a chain of property destroyers that subclasses register to
 * clear their commands. PropertyChanged and ErrorsChanged are raised through virtual helpers, and
 * the error interfaces report nothing. On Dispose(true), the destroyers run first, then the
 * observer handle and the native model handle are released, each step in a finally block so later
 * steps still run. Dispose(false) does nothing at this level.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class EditableViewModelBase2 : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        protected readonly NativeFeedRateUnitHandle m_spNativeModel;
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Set to true by the subclass destroyers as they run.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly NativeModelObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        /// <summary>
        /// A multicast delegate of teardown actions, invoked in registration order by DoDispose and
        /// then cleared.
        /// </summary>
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's feed rate unit and attaches an observer to its
        /// proxy; Dispose releases both.
        /// </summary>
        public unsafe EditableViewModelBase2(global::IToolpathLatheLead.IEditableFeedRateUnit* pNativeModel)
        {
            this.m_spNativeModel = new NativeFeedRateUnitHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
            this.m_spModelObserver = new NativeModelObserverHandle(this.m_pModelProxy);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the observer and the native model
        /// are still held.
        /// </summary>
        private void DoDispose()
        {
            if (!this.m_IsDisposed)
            {
                this.m_IsDisposed = true;
                if (this.m_PropertyDestroyer != null)
                {
                    this.m_PropertyDestroyer();
                }
                this.m_PropertyDestroyer = null;
            }
        }

        private void DoFinalize()
        {
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying the handler to a local means a handler removed on another thread between the
            // check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            handler?.Invoke(sender, e);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool HasErrors { [return: MarshalAs(UnmanagedType.U1)] get; }
        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = this.ErrorsChanged;
            handler?.Invoke(sender, e);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The IDataErrorInfo members always return empty text, and GetErrors returns null for
        /// every property name.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }

        public bool IsInvalid { [return: MarshalAs(UnmanagedType.U1)] get; }
        [Browsable(false)]
        public unsafe global::IToolpathLatheLead.IEditableFeedRateUnit* RawNativeModel => this.m_spNativeModel.@get();

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares target and method. Two calls with the same method group
            // on one instance therefore leave a single entry, and the second call returns here.
            if (!(this.m_PropertyDestroyer == null) && Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) != -1)
            {
                GC.KeepAlive(this);
                return;
            }

            // When the list is still null, Delegate.Combine returns the destroyer on its own.
            this.m_PropertyDestroyer = (Action)Delegate.Combine(this.m_PropertyDestroyer, destroyer);
            GC.KeepAlive(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    this.DoDispose();
                }
                finally
                {
                    try
                    {
                        // The observer is released before the model handle, so the observation is
                        // dropped while the model reference is still held.
                        this.m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            this.m_spNativeModel.Dispose();
                        }
                        finally
                        {
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The disposing path has already released everything, so no finalization pass is
            // needed.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
