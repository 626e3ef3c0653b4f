#pragma warning disable 1591

public sealed partial class NativeObjectHandle : global::System.IDisposable
{
    
    /// <summary>
    /// Null after release. op_MemberSelection reads through this pointer, so it must only be called
    /// before Dispose.
    /// </summary>
    private unsafe global::NativeLayout.NativeObjectRecord* pPtr;
    
    public unsafe NativeObjectHandle(global::IObservableModelProxy* proxy)
    {
        pPtr = ((global::NativeLayout.NativeObjectRecord*)(global::NativeMethods.NewObserverRecord(proxy)));
    }
    
    private unsafe void ReleaseOnDispose() { global::NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    
    private void ReleaseOnFinalize() { ReleaseOnDispose(); }
    
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    public unsafe global::ManagedUI.Interop.NativeObject* op_MemberSelection()
    {
        // The record's first field holds the NativeObject pointer, and it is read from there.
        global::ManagedUI.Interop.NativeObject* target = *((global::ManagedUI.Interop.NativeObject**)(pPtr));
        // Keeps the handle reachable until the read is done, so the finalizer cannot free the
        // record mid-read.
        global::System.GC.KeepAlive(this);
        return target;
    }
    
    public unsafe void reset()
    {
        global::Module1.ResetNativeObjectHandle(pPtr);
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
        // Called after the release, so the finalizer won't free the record a second time.
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Runs only when Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~NativeObjectHandle()
    {
        this.Dispose(false);
    }
}

namespace ManagedUI.Interop
{
    using BriraTro.ViewModels;
    
    /// <summary>
    /// Base for editable ShapeStyle values. It holds the value, standard and recent value lists,
    /// and two native observer handles tied to the model proxy.
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("{DebuggerDisplay,nq}")]
    public abstract class EditableValueViewModelBase : ShapeStyleViewModelBase, global::System.IDisposable
    {
        
        private bool m_IsDisposed;
        
        private global::System.Windows.Input.ICommand m_EnterKeyCommand;
        
        private global::System.Windows.Input.ICommand m_DeleteCommand;
        
        /// <summary>
        /// Backing store for the base Value. A subclass that overrides Value with its own storage
        /// bypasses it.
        /// </summary>
        private global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle m_Value;
        
        private global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> m_StandardValues;
        
        private global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> m_RecentValues;
        
        private readonly global::NativeObjectHandle m_spStandardValuesObserver;
        
        private readonly global::NativeObjectHandle m_spRecentValuesObserver;
        
        protected unsafe EditableValueViewModelBase(global::IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* pNativeModel) : 
                base(pNativeModel)
        {
            // m_pModelProxy is set by the base constructor, which has already run here. Both
            // observers use the same proxy.
            m_spStandardValuesObserver = new global::NativeObjectHandle(m_pModelProxy);
            m_spRecentValuesObserver = new global::NativeObjectHandle(m_pModelProxy);
            m_StandardValues = new global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle>();
            m_RecentValues = new global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle>();
            // The enter key and delete commands have no callbacks here; the host's editor answers them.
            this.RegisterPropertyDestroyer(this.DestroyEnterKeyCommandProperty);
        }
        
        /// <summary>
        /// Runs its body at most once. The flag is set only after both observers are detached and
        /// reset. If a detach throws, the flag stays false and a later call tries again.
        /// </summary>
        private unsafe void ReleaseValueObservers()
        {
            if (m_IsDisposed)
                return;
            // Each observer is detached, using the native object its handle points to, before that
            // handle is reset.
            global::Module1.DetachObserver(m_spStandardValuesObserver.op_MemberSelection());
            m_spStandardValuesObserver.reset();
            global::Module1.DetachObserver(m_spRecentValuesObserver.op_MemberSelection());
            m_spRecentValuesObserver.reset();
            if (!(m_IsDisposed))
            {
                m_IsDisposed = true;
            }
        }
        
        [global::System.ComponentModel.DisplayNameAttribute("EnterKeyCommand")]
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public global::System.Windows.Input.ICommand EnterKeyCommand
        {
            get
            {
                return m_EnterKeyCommand;
            }
        }
        
        private void DestroyEnterKeyCommandProperty()
        {
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand previousValue = this.m_EnterKeyCommand;
            this.m_EnterKeyCommand = null;
            this.RaisePropertyChanged("EnterKeyCommand");
            global::System.IDisposable disposableCommand = previousValue as global::System.IDisposable;
            if ((disposableCommand != null))
            {
                disposableCommand.Dispose();
            }
        }
        
        [global::System.ComponentModel.DisplayNameAttribute("DeleteCommand")]
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public global::System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return m_DeleteCommand;
            }
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public virtual global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool IsEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool IsReadOnly
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool IsHardLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool IsSoftLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool HasSyntaxError
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool HasValue
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> StandardValues
        {
            get
            {
                return m_StandardValues;
            }
            set
            {
                m_StandardValues = value;
            }
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool UseRecentValues
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public bool CanRemoveRecentValues
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }
        
        [global::System.ComponentModel.CategoryAttribute("EditableValue")]
        public global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> RecentValues
        {
            get
            {
                return m_RecentValues;
            }
            set
            {
                m_RecentValues = value;
            }
        }
        
        protected virtual string DebuggerDisplay
        {
            get
            {
                // Shows the value in braces, for example {Buttress}. An undefined number prints as
                // digits, for example {7}.
                return ("{" 
                            + this.Value + "}");
            }
        }
        
        /// <summary>
        /// Subclasses turn the native value into a ShapeStyle. This base never interprets the
        /// native layout.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> collection, global::NativeLayout.NativeShapeStyleValue* spValue);
        
        protected abstract unsafe void RemoveCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::BriraTro.ViewModels.ToolpathLatheThreadCustomShapeParametricViewModel.ShapeStyle> collection, global::NativeLayout.NativeShapeStyleValue* spValue);
        
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Nested finally blocks make every step run even if an earlier one throws. The order
            // is: observers detached, base disposed, recent handle disposed, then standard handle
            // disposed.
            if (disposing)
            {
                try
                {
                    ReleaseValueObservers();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            // Handles are disposed in reverse of creation order, after base
                            // disposal has finished.
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                m_spStandardValuesObserver.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
                return;
            }
            // The finalizer path leaves both handles alone, because each has its own finalizer.
            try
            {
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
#pragma warning restore 1591
