/*
 * Mirrors NativeParametersViewModelBase for the editable overcut unit sub-model. It owns a model
 * handle and an observer handle for that sub-model's proxy, raises property and error change
 * events, and collects the destroyers that subclasses register. EditableValueViewModel,
 * EditableEnumValueViewModel and EditableOvercutUnitViewModel build on it in that order. On
 * Dispose(true) the destroyers run once, then the observer record and the model record are
 * deleted. Finally blocks keep the later steps running after a failure. HasErrors and IsInvalid
 * are get-only with no initializer, so both read false.
 */
using System;
using System.ComponentModel;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public unsafe partial class NativeViewModelBase : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        /// <summary>
        /// The model record's first slot holds the sub-model pointer that RawNativeModel returns.
        /// </summary>
        protected readonly NativeOvercutUnitHandle m_spNativeModel;
        protected IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Each subclass destroyer sets this to true as it runs; nothing here clears it.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly OvercutUnitObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public NativeViewModelBase(IToolpathLatheThreadOvercut.IEditableOvercutUnit* pNativeModel)
        {
            m_spNativeModel = new NativeOvercutUnitHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new OvercutUnitObserverHandle(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // A local snapshot of the event guards against a handler being removed between the
            // null check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(sender, args);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool HasErrors { get; }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected virtual void OnErrorsChanged(object sender, DataErrorsChangedEventArgs args)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = ErrorsChanged;

            if (handler != null)
                handler(sender, args);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            OnErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public bool IsInvalid { get; }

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

        [Browsable(false)]
        public IToolpathLatheThreadOvercut.IEditableOvercutUnit* RawNativeModel
        {
            get { return m_spNativeModel.GetNativeOvercutUnit(); }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // LastIndexOf on the invocation list finds an equal delegate, one with the same target
            // and method, so a repeated registration is ignored. The first registration skips the
            // search because the field is null.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
                m_PropertyDestroyer += destroyer;
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void DisposeViewModel()
        {
            // Marks the instance before invoking, so a Dispose reached from inside a destroyer
            // does not run the list again. The list is dropped afterwards, so the delegates and
            // their targets are no longer referenced.
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                if (m_PropertyDestroyer != null)
                {
                    m_PropertyDestroyer();
                }
                m_PropertyDestroyer = null;
            }
        }

        /// <summary>
        /// With bDisposing false nothing is freed here; handles that were not released free their
        /// records from their own finalizers.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    DisposeViewModel();
                }
                finally
                {
                    try
                    {
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
