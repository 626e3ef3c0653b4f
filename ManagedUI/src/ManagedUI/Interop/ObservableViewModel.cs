/*
 * Wraps a native B-axis lathe geometry chain as a bindable view model. The constructor takes a
 * handle on the chain and attaches an observer to its proxy. PropertyChanged and ErrorsChanged are
 * stored in lock-guarded delegate fields and raised by property name, while the validation
 * interfaces report nothing. Subclasses can register cleanup actions, and Dispose runs them before
 * releasing the observer and then the chain handle. Two sealed classes each own a native record,
 * one for a compensation direction model and one for its observer, and free it on Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ObservableViewModel : global::QuameFen.MVVM.IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        /// <summary>
        /// Backing delegates for the two events, replaced as a whole under the instance lock by the
        /// accessors below.
        /// </summary>
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        protected readonly GeometryChainHandle m_spNativeModel;
        /// <summary>
        /// Points at the same object as the chain, viewed through its proxy interface; the observer
        /// is attached to it.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly GeometryChainObserver m_spModelObserver;
        /// <summary>
        /// Guards ReleaseChildViewModels so the registered destroyers run at most once.
        /// </summary>
        private bool m_IsDisposed;

        /// <summary>
        /// Takes a counted reference to the host's geometry chain and attaches an observer to its
        /// proxy; Dispose releases both.
        /// </summary>
        public unsafe ObservableViewModel(IToolpathLatheBAxisGeometryChain* pNativeModel)
        {
            m_spNativeModel = new GeometryChainHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            m_pModelProxy = (IObservableModelProxy*)pNativeModel;
            m_spModelObserver = new GeometryChainObserver(m_pModelProxy);
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized on an instance accessor locks this object, so concurrent subscribe and
            // unsubscribe calls are serialized. Delegate.Combine builds a new delegate rather than
            // changing the old one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
                // Keeps this instance reachable until the accessor has returned.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local means a remove that runs between the null check and the call
            // cannot leave a null to invoke.
            PropertyChangedEventHandler handler = m_PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }

        /// <summary>
        /// With the two members below, these validation members never report an error. GetErrors
        /// returns null rather than an empty sequence.
        /// </summary>
        string IDataErrorInfo.Error => string.Empty;

        string IDataErrorInfo.this[string propertyName] => string.Empty;

        System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }

        [Browsable(false)]
        public unsafe IToolpathLatheBAxisGeometryChain* RawNativeModel
        {
            get
            {
                IToolpathLatheBAxisGeometryChain* retval = m_spNativeModel.GetChainPointer();
                GC.KeepAlive(this);
                return retval;
            }
        }

        private Action m_PropertyDestroyer;

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares both target and method, so registering the same method on
            // the same object twice adds it only once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseChildViewModels()
        {
            if (!m_IsDisposed)
            {
                // The flag is set before the destroyers run, so a second call does nothing. If one
                // destroyer throws, the later ones in the list do not run, and no later call
                // retries them.
                m_IsDisposed = true;
                m_PropertyDestroyer?.Invoke();
                m_PropertyDestroyer = null;
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is released here.
            if (disposing)
            {
                // The nested finally blocks fix the order: child destroyers, then the observer,
                // then the chain handle. Each later step still runs if an earlier one throws. The
                // observer is detached before the chain reference it watches is released.
                try
                {
                    ReleaseChildViewModels();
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
            GC.KeepAlive(this);
        }
    }
}

public sealed partial class CompensationDirectionHandle : IDisposable
{
    /// <summary>
    /// Native record allocated in the constructor; it stays valid until ReleasePointer clears it.
    /// </summary>
    private unsafe global::NativeLayout.NativeCompensationDirection* pPtr;

    public unsafe CompensationDirectionHandle(IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* model)
    {
        // The editable model is passed to the native allocator through its proxy interface.
        pPtr = (global::NativeLayout.NativeCompensationDirection*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizePointer() { ReleasePointer(); }

    public unsafe IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* get()
    {
        // Reads the first 64-bit word of the record and returns it as the model pointer.
        long res = *(long*)pPtr;
        GC.KeepAlive(this);
        return (IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection*)res;
    }

    [SpecialName]
    public unsafe IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* op_MemberSelection()
    {
        long res = *(long*)pPtr;
        GC.KeepAlive(this);
        return (IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection*)res;
    }

    public unsafe void reset()
    {
        // Delegates to the native module with the record pointer. The record itself stays
        // allocated.
        NativeModule.ResetCompensationDirection(pPtr);
        GC.KeepAlive(this);
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        // Both branches end in ReleasePointer, which deletes the record and clears the field.
        if (disposing)
        {
            ReleasePointer();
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
        GC.KeepAlive(this);
    }
}

public sealed partial class CompensationDirectionObserver : IDisposable
{
    private unsafe global::NativeLayout.CompensationDirectionObserverRecord* pPtr;

    /// <summary>
    /// Follows the same pattern as CompensationDirectionHandle, except that the record is an
    /// observer on the given proxy and no accessor exposes it.
    /// </summary>
    public unsafe CompensationDirectionObserver(IObservableModelProxy* proxy)
    {
        pPtr = (global::NativeLayout.CompensationDirectionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizePointer() { ReleasePointer(); }

    public unsafe void reset()
    {
        // Passes the record to the native reset. The record stays allocated until Dispose.
        NativeModule.ResetCompensationDirectionObserver(pPtr);
        GC.KeepAlive(this);
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        // Either branch deletes the observer record and clears the pointer.
        if (disposing)
        {
            ReleasePointer();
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
        GC.KeepAlive(this);
    }
}
