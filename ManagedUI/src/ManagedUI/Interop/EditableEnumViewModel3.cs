/*
 * Concrete pass method editor over a host sub-model. It supplies the collection hooks that
 * EditableValueViewModelBase3 declares, reading each native value as a PassMethod. It keeps Value
 * in its own auto-property and adds AssignValueCommand, which parses a string into Value. Disposal
 * marks this level and then runs the base chain, which detaches the value observers.
 */
namespace ManagedUI.Interop {
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BriraTro.ViewModels;

public class EditableEnumViewModel3 : ManagedUI.Interop.EditableValueViewModelBase3, IDisposable
{
    #region Constructors and Destructors
    public unsafe EditableEnumViewModel3(IToolpathLatheThreadCustomConditions.IEditablePassMethod* pNativeModel) : base(pNativeModel)
    {
        // RelayCommand<string> calls OnAssignValueCommand with the command parameter; the
        // destroyer registered next disposes it only if it implements IDisposable.
        this.m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnAssignValueCommand);
        RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
    }

    // The native value holds the enum's number.
    protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> collection, NativeLayout.NativePassMethodValue* spValue) { collection.Add(*(BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod*)spValue); }
    /// <summary>
    /// Add appends even a duplicate. Remove drops only the first match and does nothing when none
    /// exists: removing Rough from [Rough, Both, Rough] leaves [Both, Rough], and removing Finish
    /// leaves the list unchanged.
    /// </summary>
    protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod> collection, NativeLayout.NativePassMethodValue* spValue) { collection.Remove(*(BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod*)spValue); }

#pragma warning disable HAA0401
#pragma warning disable HAA0603
    /// <summary>
    /// Only sets the flag; the test keeps a repeat call from doing anything more.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    unsafe private void MarkDisposed()
    {
        // Free unmanaged resources of this object
        try
        {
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
    [Browsable(false)]
    [DisplayName("AssignValueCommand")]
    public System.Windows.Input.ICommand AssignValueCommand
    {
        get
        {
            return this.m_AssignValueCommand;
        }
    }

    private void DestroyAssignValueCommandProperty()
    {
        m_InPropertyDestroyer = true;
        // Same teardown order as the other destroyers: clear the field, notify, then dispose the
        // command when it is IDisposable.
        ICommand command = this.m_AssignValueCommand;
        this.m_AssignValueCommand = null;
        RaisePropertyChanged("AssignValueCommand");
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
    public override BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod Value
    {
        // This auto-property has its own storage, so reads and writes through this type do not
        // reach the base's m_Value. A new instance starts at Rough, the enum's zero value, and
        // setting it raises no change event.
        get;

        set;
    }
    #endregion
    #region Methods
#pragma warning disable HAA0506
    /// <summary>
    /// Parses like the outer view model's command: "Finish" or "1" gives Finish, an unknown name
    /// throws ArgumentException and null throws ArgumentNullException.
    /// </summary>
    private void OnAssignValueCommand(string value)
    {
        // Parse the requested value into the pass method enum
        Value = (BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod)System.Enum.Parse(typeof(BriraTro.ViewModels.ToolpathLatheThreadCustomConditionsViewModel.PassMethod),
                                                        value);
        GC.KeepAlive(this);
    }

#pragma warning restore HAA0506
    #endregion Methods
    #region Private Fields
    
#pragma warning disable HAA0303
    private bool m_IsDisposed;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    System.Windows.Input.ICommand m_AssignValueCommand;
    
#pragma warning restore HAA0303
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
        // Dispose(true) marks this level, then EditableValueViewModelBase3 detaches and disposes
        // its observers; Dispose(false) only forwards.
        if (isDisposing)
        {
            try
            {
                MarkDisposed();
            }
            finally
            {
                // Release unmanaged resources of the base class
                base.Dispose(isDisposing: true);
            }
        }
        else
        {
            try
            {
            }
            finally
            {
                // Release unmanaged resources of the base class
                base.Dispose(isDisposing: false);
            }
        }
    }
    #endregion
#pragma warning restore HAA0603
#pragma warning restore HAA0601
}
}
