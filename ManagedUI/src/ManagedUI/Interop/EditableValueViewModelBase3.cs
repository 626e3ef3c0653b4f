/*
 * Abstract core of an editable pass method value. It holds Value, the standard and recent value
 * lists, the enabled, lock and error flags, and two observer handles created over the model proxy.
 * Subclasses implement the add and remove hooks that turn a native value into a list entry.
 * Disposal runs in a fixed order, each step in its own finally. It detaches both observers through
 * Module1 while their handles are live and resets them, hands over to PassMethodViewModelBase,
 * then disposes the recent handle and finally the standard handle.
 */
namespace ManagedUI.Interop {
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.ComponentModel;
using BriraTro.ViewModels;
using System.Collections.ObjectModel;

/// <summary>
/// The debugger shows DebuggerDisplay without quotes because of nq, for example {Finish}.
/// </summary>
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class EditableValueViewModelBase3 : ManagedUI.Interop.PassMethodViewModelBase, IDisposable
{
    #region Constructors and Destructors
    /// <summary>
    /// Attaches the standard and recent value observers to the model's proxy. The value commands
    /// have no callbacks here; the host answers them.
    /// </summary>
    protected unsafe EditableValueViewModelBase3(IToolpathLatheThreadCustomConditions.IEditablePassMethod* pNativeModel) : base(pNativeModel)
    {
        // Both handles wrap the same proxy; one serves the standard list and the other the recent
        // list.
        this.m_spStandardValuesObserver = new global::InteropModelHandle(this.m_pModelProxy);
        this.m_spRecentValuesObserver = new global::InteropModelHandle(this.m_pModelProxy);
        // Both lists start empty.
        this.m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod>();
        this.m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod>();
        RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
    }

#pragma warning disable HAA0401
#pragma warning disable HAA0603
    [HandleProcessCorruptedStateExceptions]
    unsafe private void ReleaseValueObservers()
    {
        // The early return, together with the flag set in finally, makes this run once. A second
        // Dispose(true) skips the detach calls. If the first detach throws, the object is still
        // marked disposed, but the later steps of the try are skipped.
        if (m_IsDisposed)
            return;
        // Free unmanaged resources of this object
        try
        {
            {
                // Releasing shared pointer...
                Module1.DetachPassMethodValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
                // The observer is passed to Module1.DetachPassMethodValuesObserver before the shared pointer is reset, so it
                // is still valid during that call.
                m_spStandardValuesObserver.reset();
            }
            {
                // Releasing shared pointer...
                Module1.DetachPassMethodValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
                // The recent observer follows the same detach-then-reset order as the standard
                // one.
                m_spRecentValuesObserver.reset();
            }
        }
        finally
        {
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
            }
        }
    }
#pragma warning restore HAA0603

#pragma warning restore HAA0401
    #endregion
    #region Properties
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    [DisplayName("EnterKeyCommand")]
    public System.Windows.Input.ICommand EnterKeyCommand
    {
        get
        {
            return this.m_EnterKeyCommand;
        }
    }

    private void DestroyEnterKeyCommandProperty()
    {
        // The command is cleared before the notification, so handlers see null; the old command is
        // disposed only if it implements IDisposable.
        m_InPropertyDestroyer = true;
        ICommand command = this.m_EnterKeyCommand;
        this.m_EnterKeyCommand = null;
        RaisePropertyChanged("EnterKeyCommand");
        {
            IDisposable disposable = command as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    [DisplayName("DeleteCommand")]
    public System.Windows.Input.ICommand DeleteCommand
    {
        get
        {
            return this.m_DeleteCommand;
        }
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public virtual BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod Value
    {
        // Plain field access with no change notification; EditableEnumViewModel3 overrides this
        // property with its own storage.
        get
        {
            return this.m_Value;
        }

        set
        {
            this.m_Value = value;
        }
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool IsEnabled
    {
        // MarshalAs U1 tells interop callers the bool is one byte; managed callers are unaffected,
        // and the same holds for the other flag properties below.
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool IsReadOnly
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool IsHardLocked
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool IsSoftLocked
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool HasSyntaxError
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool HasValue
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> StandardValues
    {
        get
        {
            return this.m_StandardValues;
        }

        set
        {
            // The setter stores the reference as given, including null.
            this.m_StandardValues = value;
        }
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool UseRecentValues
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public bool CanRemoveRecentValues
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    [Category("EditableValue")]
    public System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> RecentValues
    {
        get
        {
            return this.m_RecentValues;
        }

        set
        {
            this.m_RecentValues = value;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Subclasses turn a native value into a list entry; EditableEnumViewModel3 reads it as a
    /// PassMethod and appends it.
    /// </summary>
    abstract protected unsafe void AddCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> collection, NativeLayout.NativePassMethodValue* spValue);

    /// <summary>
    /// The removal counterpart; in EditableEnumViewModel3 it removes only the first equal entry.
    /// </summary>
    abstract protected unsafe void RemoveCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> collection, NativeLayout.NativePassMethodValue* spValue);


    #endregion Methods
    #region Fields

#pragma warning disable HAA0303
    /// <summary>
    /// Rough is the enum's zero value, so this initializer matches the field's default.
    /// </summary>
    private BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod m_Value = BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod.Rough;

#pragma warning restore HAA0303

#pragma warning disable HAA0302
    private System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> m_StandardValues;
#pragma warning restore HAA0302

#pragma warning disable HAA0302
    private System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> m_RecentValues;
#pragma warning restore HAA0302

#pragma warning disable HAA0303
    /// <summary>
    /// Readonly so the handles stay in place until Dispose(true) disposes them, the recent one
    /// first.
    /// </summary>
    private readonly global::InteropModelHandle m_spStandardValuesObserver;

#pragma warning restore HAA0303

#pragma warning disable HAA0303
    private readonly global::InteropModelHandle m_spRecentValuesObserver;

#pragma warning restore HAA0303
    #endregion
    #region Private Fields
    
#pragma warning disable HAA0303
    private bool m_IsDisposed;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    System.Windows.Input.ICommand m_EnterKeyCommand;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    System.Windows.Input.ICommand m_DeleteCommand;
    
#pragma warning restore HAA0303
    #endregion
    #region Overridden Properties
    /// <summary>
    /// Allows the model to specify any special handling it needs for displaying data.
    /// </summary>
    protected virtual string DebuggerDisplay
    {
        get
        {
            // ToString gives the member name, or the number for an undefined value. Wraps the name
            // in braces, for example Both becomes {Both}.
            string ret = "{" + Value.ToString() + "}";
            GC.KeepAlive(this);
            return ret;
        }
    }
    #endregion
    #region Overridden Methods
    /// <summary>
    /// Allows implementing classes to perform specific disposal actions of managed resources.
    /// </summary>
    /// <param name="isDisposing">Whether or not the object is being disposed or finalized.</param>
    
#pragma warning disable HAA0603
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        // Each nested finally lets the next step run even if the previous one throws. The
        // observers are detached first, so their handles are still live during
        // Module1.DetachPassMethodValuesObserver, and the handles are then released in reverse
        // order of creation.
        if (isDisposing)
        {
            try
            {
                ReleaseValueObservers();
            }
            finally
            {
                try
                {
                    // Release unmanaged resources of the base class
                    base.Dispose(disposing: true);
                }
                finally
                {
                    try
                    {
                        // The recent handle was created second and is disposed first.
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
        }
        else
        {
            // Dispose(false) touches neither observer handle; only PassMethodViewModelBase is
            // asked to release its part.
            try
            {
            }
            finally
            {
                // Release unmanaged resources of the base class
                base.Dispose(disposing: false);
            }
        }
    }
    #endregion
#pragma warning restore HAA0603
#pragma warning restore HAA0601
}
}
