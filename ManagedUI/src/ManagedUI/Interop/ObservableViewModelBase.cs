namespace ManagedUI.Interop {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class ObservableViewModelBase : ManagedUI.Interop.IViewModelBase, IDisposable
{
    /// <summary>
    /// Takes a counted reference to the host's model and attaches an observer to its proxy;
    /// Dispose releases both.
    /// </summary>
    public unsafe ObservableViewModelBase(IToolpathLatheStockToLeave* pNativeModel)
    {
        this.m_spNativeModel = new StockToLeaveHandle(pNativeModel);
        // Every host model begins with its observable proxy.
        this.m_pModelProxy = (IObservableModelProxy*)pNativeModel;
        this.m_spModelObserver = new StockToLeaveObserver(this.m_pModelProxy);
    }

    #region Events
#pragma warning disable HAA0601
    /// <summary>
    /// Registers a delegate to the event raised when any property of this view model changes.
    /// </summary>
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
        // Synchronized locks on this instance, so handlers can be added and removed from several
        // threads.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_PropertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
            GC.KeepAlive(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_PropertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
            GC.KeepAlive(this);
        }

    }

    [SpecialName]
    protected virtual void raise_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Reads the field once, so a handler removed on another thread cannot null it between the
        // test and the call; a handler removed after the read can still run once.
        System.ComponentModel.PropertyChangedEventHandler handler = m_PropertyChanged;
        if (handler != null)
        {
            handler(sender, e);
        }
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// Raises the PropertyChanged event.
    /// </summary>
    /// <param name="propertyName">The name of the property that changed.</param>
    public virtual void RaisePropertyChanged(string propertyName)
    {
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// Registers a delegate to the event raised when the validity of a value or the ability to execute an associated command changes.
    /// </summary>
    public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            m_ErrorsChanged = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
            GC.KeepAlive(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            m_ErrorsChanged = (System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
            GC.KeepAlive(this);
        }

    }

    [SpecialName]
    protected virtual void raise_ErrorsChanged(System.Object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
    {
        System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
        if (handler != null)
        {
            handler(sender, e);
        }
    }
    #endregion
    #region Properties
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Browsable(false)]
    public unsafe IToolpathLatheStockToLeave* RawNativeModel
    {
        // Reads through the shared native handle, so after that handle is disposed this must not
        // be used.
        get
        {
            IToolpathLatheStockToLeave* ret = m_spNativeModel.GetStockToLeave();
            GC.KeepAlive(this);
            return ret;
        }
    }
    #endregion
    #region Methods
#pragma warning disable HAA0506
    protected void RegisterPropertyDestroyer(Action destroyer)
    {
        // Adds the destroyer only if it is not already in the list, so a repeated register call
        // never runs it twice.
        if(m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
        {
            m_PropertyDestroyer += destroyer;
        }
        GC.KeepAlive(this);
    }

#pragma warning restore HAA0506
    #endregion Methods
    #region Static Fields
    public static string IsInvalidPropertyName;
    public static string ErrorSeverity;
    public static string WarningSeverity;
    public static string InformationSeverity;
    #endregion
    #region Private Fields
    /// <summary>
    /// Disposed last, after the observer, so the observer can still reach the model while it is
    /// being torn down.
    /// </summary>
    protected readonly StockToLeaveHandle m_spNativeModel;
    
#pragma warning disable HAA0303
    /// <summary>
    /// The host model's observable proxy; the constructor sets it.
    /// </summary>
    protected unsafe IObservableModelProxy* m_pModelProxy = null;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    /// <summary>
    /// Set by each property destroyer, and it stays true after the destroyer returns.
    /// </summary>
    protected bool m_InPropertyDestroyer = false;
    
#pragma warning restore HAA0303
    readonly StockToLeaveObserver m_spModelObserver;
    System.Action m_PropertyDestroyer;
    
#pragma warning disable HAA0303
    private System.ComponentModel.PropertyChangedEventHandler m_PropertyChanged;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChanged;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    bool m_IsDisposed;
    #endregion
    #region IDisposable Members
#pragma warning disable HAA0601
    /// <summary>
    /// Runs the registered property destroyers once, while the native model is still held.
    /// </summary>
    private void ReleaseResources()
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

    /// <summary>
    /// Allows implementing classes to perform specific disposal actions of managed resources.
    /// </summary>
    /// <param name="isDisposing">Whether or not the object is being disposed or finalized.</param>
    
#pragma warning disable HAA0603
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        // Teardown runs from explicit Dispose only: resources first, then the observer, then the
        // native model, each step in a finally.
        if (isDisposing)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                try
                {
                    m_spModelObserver.Dispose();
                }
                finally
                {
                    try
                    {
                        m_spNativeModel.Dispose();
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
        Dispose(true);
        // Dispose(false) does nothing at this level, so suppressing the finalizer loses no
        // cleanup.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
    #endregion
#pragma warning restore HAA0603
#pragma warning restore HAA0601

    public void RaiseErrorsChanged(string propertyName)
    {
        this.raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The host model reports no validation errors to this view model.
    /// </summary>
    public virtual bool HasErrors { get; }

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
        return null;
    }
}
}
