#pragma warning disable 1591

public sealed partial class NativeWrappingHandle : global::System.IDisposable
{
    
    /// <summary>
    /// Owns a 16-byte record built in place over the source; it is null if the allocation returned
    /// null.
    /// </summary>
    private unsafe global::NativeLayout.NativeWrappingRecord* pPtr;
    
    private unsafe void ReleaseOnDispose() { global::NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }
    
    public unsafe NativeWrappingHandle(global::NativeLayout.NativeObservableSource* source)
    {
        // Raw memory that holds no record until ConstructWrappingHandle has run on it.
        global::NativeLayout.NativeWrappingRecord* memory = global::Module1.@new(16ul);
        bool constructed = false;
        global::NativeLayout.NativeWrappingRecord* handle;
        try
        {
            if ((memory != null))
            {
                handle = global::Module1.ConstructWrappingHandle(memory, source);
            }
            else
            {
                // A failed allocation leaves the handle holding null instead of throwing.
                handle = null;
            }
            // Reached only if construction did not throw. Otherwise the finally frees the raw
            // memory with the same 16 bytes it was allocated with.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                global::Module1.delete(memory, 16ul);
            }
        }
        pPtr = handle;
    }
    
    public unsafe global::NativeLayout.NativeObservableSource* GetSource()
    {
        // Reads the source pointer stored at the start of the record; KeepAlive stops the
        // finalizer from deleting the record during the read.
        global::NativeLayout.NativeObservableSource* source = *((global::NativeLayout.NativeObservableSource**)(pPtr));
        global::System.GC.KeepAlive(this);
        return source;
    }
    
    public unsafe void reset()
    {
        global::Module1.ResetWrappingHandle(pPtr);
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
    
    ~NativeWrappingHandle()
    {
        this.Dispose(false);
    }
}

public sealed partial class NativeCollectionHandle : global::System.IDisposable
{
    
    private unsafe global::NativeLayout.NativeCollectionRecord* pPtr;
    
    public unsafe NativeCollectionHandle(global::IObservableModelProxy* proxy)
    {
        // Built by the same NewObserverRecord call as the category observer handle.
        pPtr = ((global::NativeLayout.NativeCollectionRecord*)(global::NativeMethods.NewObserverRecord(proxy)));
    }
    
    private unsafe void ReleaseOnDispose() { global::NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }
    
    public unsafe global::ManagedUI.Interop.NativeCollectionData* GetNativeCollection()
    {
        global::ManagedUI.Interop.NativeCollectionData* collection = *((global::ManagedUI.Interop.NativeCollectionData**)(pPtr));
        global::System.GC.KeepAlive(this);
        return collection;
    }
    
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    public unsafe global::ManagedUI.Interop.NativeCollectionData* op_MemberSelection()
    {
        global::ManagedUI.Interop.NativeCollectionData* collection = *((global::ManagedUI.Interop.NativeCollectionData**)(pPtr));
        global::System.GC.KeepAlive(this);
        return collection;
    }
    
    public unsafe void reset()
    {
        global::Module1.ResetCollectionHandle(pPtr);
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
    
    ~NativeCollectionHandle()
    {
        this.Dispose(false);
    }
}

namespace ManagedUI.Interop
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;
    
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public partial class ObservableViewModelCollectionBase : System.Collections.ObjectModel.ReadOnlyObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>, System.IDisposable
    {
        /// <summary>
        /// Turns one item's proxy into its view model, and is called once per host item during
        /// construction.
        /// </summary>
        public unsafe delegate global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel ProxyWrapping(global::IObservableModelProxy* proxy);
        
        private bool m_IsDisposed;
        
        private global::ManagedUI.Interop.ObservableViewModelCollectionBase.ProxyWrapping m_ProxyWrapping;
        
        private readonly global::NativeWrappingHandle m_spWrapping;
        
        private readonly global::NativeCollectionHandle m_spCollectionObserver;
        
        /// <summary>
        /// Holds a reference on the host's collection, observes it, and wraps each of its items.
        /// Nothing reads the last argument.
        /// </summary>
        public unsafe ObservableViewModelCollectionBase(global::NativeCollectionInput* input, global::ManagedUI.Interop.ObservableViewModelCollectionBase.ProxyWrapping wrapping, int reserved) : 
                base(new global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>())
        {
            m_ProxyWrapping = wrapping;
            m_spWrapping = new global::NativeWrappingHandle(((global::NativeLayout.NativeObservableSource*)(input)));
            // The observer is in place before the items are added, as OnCollectionChanged reads it.
            m_spCollectionObserver = new global::NativeCollectionHandle(((global::IObservableModelProxy*)(input)));
            // The host's collection holds its items' pointers; every item begins with its proxy.
            global::IToolpathLatheThreadCustomShapeParametricCollection* collection = ((global::IToolpathLatheThreadCustomShapeParametricCollection*)(input));
            for (int index = 0; (index < collection->Count); index++)
            {
                // Items is read as an array of Count proxy pointers, so a Count of 0 leaves the
                // collection empty. Each Add raises CollectionChanged through OnCollectionChanged.
                this.ObservableItems.Add(m_ProxyWrapping(((global::IObservableModelProxy**)(collection->Items))[index]));
            }
        }
        
        /// <summary>
        /// Wraps each item of the host's collection in a parametric shape view model.
        /// </summary>
        public unsafe ObservableViewModelCollectionBase(global::NativeCollectionInput* input) : 
                this(input, proxy => new global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel(((global::IToolpathLatheThreadCustomShapeParametric*)(proxy))), 0)
        {
        }
        
        private unsafe void ReleaseCollection(
                    )
        {
            if (m_IsDisposed)
                return;
            // Release order: the wrapping record is reset and the wrapping delegate dropped. Then
            // the observer is detached and its record reset, and only then are the items disposed.
            m_spWrapping.reset();
            m_ProxyWrapping = null;
            // Must run before the reset below, because it reads the collection pointer out of the
            // observer record.
            global::Module1.DetachCollectionObserver(m_spCollectionObserver.op_MemberSelection());
            m_spCollectionObserver.reset();
            global::System.Collections.Generic.IEnumerator<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel> arrayEnumerator = this.ObservableItems.GetEnumerator();
            try
            {
                for (
                ; arrayEnumerator.MoveNext(); 
                )
                {
                    global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel arrayItem = arrayEnumerator.Current;
                    global::System.IDisposable disposable = arrayItem;
                    // Null entries are skipped. Items are disposed but stay in the collection.
                    if ((disposable != null))
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if ((arrayEnumerator != null))
                {
                    arrayEnumerator.Dispose();
                }
            }
            if (!(m_IsDisposed))
            {
                OnDispose();
                m_IsDisposed = true;
            }
        }
        
        private void OnDispose()
        {
        }
        
        protected override unsafe void OnCollectionChanged(global::System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            // Notifications are forwarded only while the observer record holds a collection
            // pointer.
            if ((m_spCollectionObserver.GetNativeCollection() != null))
            {
                base.OnCollectionChanged(args);
            }
        }
        
        protected global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel> ObservableItems
        {
            get
            {
                // The cast holds because the only list ever given to the base constructor is a new
                // ObservableCollection.
                return ((global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel>)(this.Items));
            }
        }
        
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(
                    bool disposing)
        {
            // Each finally makes the next release run even if the one before it throws.
            if (disposing)
            {
                try
                {
                    ReleaseCollection();
                }
                finally
                {
                    try
                    {
                        m_spCollectionObserver.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            m_spWrapping.Dispose();
                        }
                        finally
                        {
                        }
                    }
                }
                return;
            }
            // On the finalizer path only the OnDispose hook runs; the two handles have finalizers
            // of their own.
            OnDispose();
        }
        
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        
        ~ObservableViewModelCollectionBase()
        {
            this.Dispose(false);
        }
    }
}

namespace BriraTro.ViewModels
{
    [global::System.Reflection.DefaultMemberAttribute("Item")]
    public class ToolpathLatheThreadCustomShapeParametricViewModelCollection : ManagedUI.Interop.ObservableViewModelCollectionBase
    {
        
        public unsafe ToolpathLatheThreadCustomShapeParametricViewModelCollection(global::IToolpathLatheThreadCustomShapeParametricCollection* input, ProxyWrapping wrapping) : 
                base(((global::NativeCollectionInput*)(input)), wrapping, 0)
        {
        }
        
        public unsafe ToolpathLatheThreadCustomShapeParametricViewModelCollection(global::IToolpathLatheThreadCustomShapeParametricCollection* input) : 
                base(((global::NativeCollectionInput*)(input)))
        {
        }
    }
}
#pragma warning restore 1591
