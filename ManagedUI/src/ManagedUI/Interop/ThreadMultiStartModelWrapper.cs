/*
 * Wraps the native multi-start thread model as a managed view model, in the same pattern as the
 * start-action and start-point wrappers. A handle holds a native record built from the model's
 * proxy and reads the model pointer from that record's first field. An observer record attaches to
 * the same proxy. The wrapper owns both, runs the registered property destroyers, and on Dispose
 * deletes the observer record before the model record.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ManagedUI.Interop;
using NativeLayout;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
    public sealed partial class ThreadMultiStartModelHandle : IDisposable
    {
        /// <summary>
        /// Native model record; get() dereferences its first field, and it is null after
        /// DestroyPointer.
        /// </summary>
        private unsafe NativeThreadMultiStartModel* pPtr;

        public unsafe ThreadMultiStartModelHandle(IToolpathLatheThreadMultiStart* model)
        {
            // The model is passed as its observable proxy; the wrapper relies on the same cast for
            // m_pModelProxy.
            pPtr = (NativeThreadMultiStartModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        /// <summary>
        /// The Dispose(false) path, which frees the record the same way as disposing.
        /// </summary>
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe IToolpathLatheThreadMultiStart* get()
        {
            // Reads the pointer from the record on every call; op_MemberSelection returns the same
            // value.
            return *(IToolpathLatheThreadMultiStart**)pPtr;
        }

        public unsafe IToolpathLatheThreadMultiStart* op_MemberSelection()
        {
            return *(IToolpathLatheThreadMultiStart**)pPtr;
        }

        public unsafe void reset()
        {
            // Works on the record in place without clearing pPtr.
            NativeMethods.ResetThreadMultiStartModel(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            // Both paths end in DeleteRecord followed by a null pointer.
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed partial class ThreadMultiStartModelObserver : IDisposable
    {
        private unsafe ThreadMultiStartModelObserverRecord* pPtr;

        public unsafe ThreadMultiStartModelObserver(IObservableModelProxy* proxy)
        {
            // The observer record is created only from the proxy and is deleted in Dispose.
            pPtr = (ThreadMultiStartModelObserverRecord*)NativeMethods.NewObserverRecord(proxy);
        }

        private unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
        private void FinalizePointer() { DestroyPointer(); }

        public unsafe void reset()
        {
            // The record stays allocated until DestroyPointer.
            NativeMethods.ResetThreadMultiStartModelObserver(pPtr);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    ///<summary>
    /// Class ThreadMultiStartModelWrapper - view model for the ToolpathLatheThreadMultiStart C++ class
    ///</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ThreadMultiStartModelWrapper : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        /// <summary>
        /// Owns the model record; Dispose releases it last.
        /// </summary>
        protected readonly ThreadMultiStartModelHandle m_spNativeModel;
        /// <summary>
        /// Not owned; it is the same address as the model and is passed to the observer.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly ThreadMultiStartModelObserver m_spModelObserver;
        /// <summary>
        /// Private flag that lets ReleaseModel run the destroyers only once.
        /// </summary>
        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;

        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe ThreadMultiStartModelWrapper(IToolpathLatheThreadMultiStart* pNativeModel)
        {
            // The handle is made before the observer so the model record exists first.
            m_spNativeModel = new ThreadMultiStartModelHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new ThreadMultiStartModelObserver(m_pModelProxy);
        }

        #region MultiStart methods
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks this instance, so concurrent subscribe and unsubscribe calls
            // cannot drop a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value); }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The copy protects the call from a concurrent remove that empties the list after the
            // check.
            PropertyChangedEventHandler handler = m_PropertyChanged;
            if (handler != null)
                handler(sender, e);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value); }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        string IDataErrorInfo.Error
        {
            // An empty string reports no error for the whole object.
            get { return string.Empty; }
        }

        string IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            // Returns null, not an empty sequence, so consumers must handle null.
            return null;
        }

        [Browsable(false)]
        public unsafe IToolpathLatheThreadMultiStart* RawNativeModel
        {
            // The pointer comes from the handle's record, which matches the model address given to
            // the constructor.
            get { return m_spNativeModel.get(); }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality means the same method on the same object is added only once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!m_IsDisposed)
            {
                // The flag is set before the destroyers run, so a second Dispose skips them even
                // if the first one threw partway.
                m_IsDisposed = true;
                if (m_PropertyDestroyer != null)
                {
                    // Destroyers run in the order they were registered, and a throw skips the
                    // rest.
                    m_PropertyDestroyer();
                }
                m_PropertyDestroyer = null;
            }
        }

        /// <summary>
        /// The order is ReleaseModel, then observer, then native model. Each nested finally makes
        /// the later steps run even if an earlier one throws. The observer goes before the model it
        /// watches.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free managed objects.
                try
                {
                    ReleaseModel();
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

        public void RaiseErrorsChanged(string propertyName)
        {
            // A new DataErrorsChangedEventArgs is made for the given name on each call, with this
            // object as the sender.
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion
    }
}
