#pragma warning disable 1591

public sealed partial class NativeCategoryHandle : global::System.IDisposable
{
    
    /// <summary>
    /// Owns the record made by NewModelRecord, and is null after disposal. The record's first word
    /// holds the category pointer, which GetNativeCategory reads.
    /// </summary>
    private unsafe global::NativeLayout.NativeCategoryRecord* pPtr;
    
    public unsafe NativeCategoryHandle(global::IToolpathLatheThreadCustomShapeParametricCategory* category)
    {
        // The category is passed on as its observable proxy: the same pointer under another type.
        pPtr = ((global::NativeLayout.NativeCategoryRecord*)(global::NativeMethods.NewModelRecord(((global::IObservableModelProxy*)(category)))));
    }
    
    /// <summary>
    /// pPtr is cleared after the delete, so the handle keeps no pointer to freed memory.
    /// </summary>
    private unsafe void ReleaseOnDispose() { global::NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    
    /// <summary>
    /// Runs on the finalizer thread and makes the same native delete as disposal.
    /// </summary>
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }
    
    public unsafe global::IToolpathLatheThreadCustomShapeParametricCategory* GetNativeCategory()
    {
        // Reads the category pointer stored at the start of the record.
        global::IToolpathLatheThreadCustomShapeParametricCategory* category = *((global::IToolpathLatheThreadCustomShapeParametricCategory**)(pPtr));
        // Keeps this handle reachable until the read is done; otherwise the finalizer could delete
        // the record during the read.
        global::System.GC.KeepAlive(this);
        return category;
    }
    
    /// <summary>
    /// Same read as GetNativeCategory, under the name of a member-selection operator.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    public unsafe global::IToolpathLatheThreadCustomShapeParametricCategory* op_MemberSelection()
    {
        global::IToolpathLatheThreadCustomShapeParametricCategory* category = *((global::IToolpathLatheThreadCustomShapeParametricCategory**)(pPtr));
        global::System.GC.KeepAlive(this);
        return category;
    }
    
    public unsafe void reset()
    {
        global::Module1.ResetCategoryHandle(pPtr);
        global::System.GC.KeepAlive(this);
    }
    
    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected void Dispose(bool disposing)
    {
        // Both paths delete the record; the finalizer reaches the same release through
        // ReleaseOnFinalize.
        if (disposing)
        {
            ReleaseOnDispose();
        }
        else
        {
            ReleaseOnFinalize();
        }
    }
    
    public void Dispose()
    {
        this.Dispose(true);
        // The record is already deleted, so the finalizer must not run and delete it again.
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
    }
    
    ~NativeCategoryHandle()
    {
        this.Dispose(false);
    }
}

public sealed partial class NativeCategoryObserverHandle : global::System.IDisposable
{
    
    /// <summary>
    /// Owns the observer record that NewObserverRecord builds for the proxy, the same way as the
    /// category handle.
    /// </summary>
    private unsafe global::NativeLayout.NativeCategoryObserverRecord* pPtr;
    
    public unsafe NativeCategoryObserverHandle(global::IObservableModelProxy* proxy)
    {
        pPtr = ((global::NativeLayout.NativeCategoryObserverRecord*)(global::NativeMethods.NewObserverRecord(proxy)));
    }
    
    private unsafe void ReleaseOnDispose() { global::NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }
    
    public unsafe void reset()
    {
        global::Module1.ResetCategoryObserver(pPtr);
        global::System.GC.KeepAlive(this);
    }
    
    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseOnDispose();
        }
        else
        {
            ReleaseOnFinalize();
        }
    }
    
    public void Dispose()
    {
        this.Dispose(true);
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
    }
    
    ~NativeCategoryObserverHandle()
    {
        this.Dispose(false);
    }
}

namespace ManagedUI.Interop
{
    using System;
    using System.ComponentModel;
    
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class NativeBackedViewModelBase : global::ManagedUI.Interop.IViewModelBase, System.IDisposable
    {
        
        public static global::System.String IsInvalidPropertyName;
        
        public static global::System.String ErrorSeverity;
        
        public static global::System.String WarningSeverity;
        
        public static global::System.String InformationSeverity;
        
        private global::System.ComponentModel.PropertyChangedEventHandler __PropertyChanged;
        
        private global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> __ErrorsChanged;
        
        protected readonly global::NativeCategoryHandle m_spNativeModel;
        
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        
        protected bool m_InPropertyDestroyer;
        
        private readonly global::NativeCategoryObserverHandle m_spModelObserver;
        
        private bool m_IsDisposed;

        private System.Action m_PropertyDestroyer;
        
        /// <summary>
        /// Takes a counted reference to the host's model and attaches an observer to its proxy;
        /// Dispose releases both.
        /// </summary>
        public unsafe NativeBackedViewModelBase(global::IToolpathLatheThreadCustomShapeParametricCategory* pNativeModel)
        {
            // Created first, so the model is held before the observer attaches to its proxy;
            // Dispose releases them in reverse.
            this.m_spNativeModel = new global::NativeCategoryHandle(pNativeModel);
            // Every host model begins with its observable proxy.
            this.m_pModelProxy = ((global::IObservableModelProxy*)(pNativeModel));
            this.m_spModelObserver = new global::NativeCategoryObserverHandle(this.m_pModelProxy);
        }
        
        public virtual event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this, so two concurrent subscribers cannot lose each other in
            // the read, combine and write of the field.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.__PropertyChanged = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(this.__PropertyChanged, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.__PropertyChanged = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(this.__PropertyChanged, value)));
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        protected virtual void raise_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Copying the field first means a handler removed on another thread after the null
            // check cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler eventDelegate = this.__PropertyChanged;
            if ((eventDelegate != null))
            {
                eventDelegate(sender, e);
            }
        }
        
        public virtual void RaisePropertyChanged(
                    string propertyName)
        {
            this.raise_PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        public virtual event global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.__ErrorsChanged = ((global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs>)(global::System.Delegate.Combine(this.__ErrorsChanged, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.__ErrorsChanged = ((global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs>)(global::System.Delegate.Remove(this.__ErrorsChanged, value)));
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        protected virtual void raise_ErrorsChanged(object sender, global::System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> eventDelegate = this.__ErrorsChanged;
            if ((eventDelegate != null))
            {
                eventDelegate(sender, e);
            }
        }
        
        /// <summary>
        /// Hidden from property grids, which expand this type through ExpandableObjectConverter;
        /// the value is a raw pointer.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public unsafe global::IToolpathLatheThreadCustomShapeParametricCategory* RawNativeModel
        {
            get
            {
                return m_spNativeModel.GetNativeCategory();
            }
        }

        /// <summary>
        /// The host model reports no validation errors to this view model.
        /// </summary>
        public virtual bool HasErrors { get; }
        
        string global::System.ComponentModel.IDataErrorInfo.Error
        {
            // For IDataErrorInfo an empty string means no error.
            get { return string.Empty; }
        }
        
        string global::System.ComponentModel.IDataErrorInfo.this[string propertyName]
        {
            get { return string.Empty; }
        }
        
        global::System.Collections.IEnumerable global::System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            return null;
        }
        
        /// <summary>
        /// Runs the registered property destroyers once, while the native model is still held.
        /// </summary>
        private void ReleaseModel()
        {
            if (!(this.m_IsDisposed))
            {
                // Set before the destroyers run, so a destroyer that disposes this view model
                // again does not rerun the chain.
                this.m_IsDisposed = true;
                if ((this.m_PropertyDestroyer != null))
                {
                    // Invokes the chain in registration order. If one destroyer throws, the later
                    // ones are skipped, and Dispose still releases both handles through its
                    // finally blocks.
                    this.m_PropertyDestroyer();
                }
                // Dropping the chain also drops the objects the destroyers captured.
                this.m_PropertyDestroyer = null;
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(
                    bool disposing)
        {
            // Nothing is released when disposing is false; each handle has a finalizer of its own.
            if (disposing)
            {
                try
                {
                    ReleaseModel();
                }
                finally
                {
                    try
                    {
                        // The observer is released while the model handle is still held, the
                        // reverse of construction.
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

        /// <summary>
        /// Dispose() method calls Dispose(Boolean)
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        
        public void RaiseErrorsChanged(
                    string propertyName)
        {
            this.raise_ErrorsChanged(this, new global::System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Register a delegate to be used during destruction of a given model property.
        /// </summary>
        /// <param name="destroyer">The destruction delegate to be registered</param>
        protected void RegisterPropertyDestroyer(System.Action destroyer)
        {
            // Registering the same delegate twice adds it only once. Delegate equality compares
            // target and method, so obj.Free registered twice gives one entry, while two
            // separately created closures never match.
            if ((this.m_PropertyDestroyer == null) ||
                  (System.Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1))
            {
                this.m_PropertyDestroyer += destroyer;
            }
        }

        protected unsafe void InitializeCollection(ref global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModelCollection field, global::IToolpathLatheThreadCustomShapeParametricCollection* collection)
        {
            field = new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModelCollection(collection);
        }
    }
}
#pragma warning restore 1591
