/*
 * Backs the thread custom-conditions panel with one pass method editor built over the host's
 * ApplyConditionsTo sub-model. Seven plain editors cover pass counts and inspection flags, and a
 * string command sets the pass method by name. The constructor creates every editor and the
 * command, each followed at once by its destroyer registration. Each destroyer clears its field,
 * raises the property's change, then disposes the old object. Disposal marks this level and then
 * hands over to CustomConditionsViewModelBase.
 */
namespace BriraTro.ViewModels {
using System;
using System.ComponentModel;
using System.Windows.Input;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

/// <summary>
/// Summary description for ToolpathLatheThreadCustomConditionsViewModel class.
/// </summary>
public partial class ToolpathLatheThreadCustomConditionsViewModel : ManagedUI.Interop.CustomConditionsViewModelBase, IDisposable
{
    #region Enumerations
    /// <summary>
    /// Underlying values are Rough 0, Finish 1 and Both 2; the string commands accept either these
    /// names or their numbers as text.
    /// </summary>
    public enum PassMethod : int
    {
        Rough = 0,
        Finish,
        Both
    }
    #endregion
    #region Constructors and Destructors
    /// <summary>
    /// Creates the pass method editor over the host model's sub-model; the counts and flags are
    /// plain values.
    /// </summary>
    public unsafe ToolpathLatheThreadCustomConditionsViewModel(IToolpathLatheThreadCustomConditions* pNativeModel) : base(pNativeModel)
    {
        // Only this editor receives a host pointer: the ApplyConditionsTo sub-model read from
        // pNativeModel. Its base EditableValueViewModelBase3 creates the standard and recent value
        // observer handles during this construction.
        this.m_ApplyConditionsTo = new ToolpathLatheThreadCustomConditionsViewModel.EditablePassMethodViewModel(pNativeModel->ApplyConditionsTo);
        RegisterPropertyDestroyer(DestroyApplyConditionsToProperty);
        // The seven plain editors are built without arguments, so this constructor binds none of
        // them to the host.
        this.m_UseNumberOfRoughPasses = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyUseNumberOfRoughPassesProperty);
        this.m_NumberOfRoughPasses = new EditableIntViewModel();
        RegisterPropertyDestroyer(DestroyNumberOfRoughPassesProperty);
        this.m_IsInspectingEachCutDepth = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyIsInspectingEachCutDepthProperty);
        this.m_UseNumberOfFinishPasses = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyUseNumberOfFinishPassesProperty);
        this.m_NumberOfFinishPasses = new EditableIntViewModel();
        RegisterPropertyDestroyer(DestroyNumberOfFinishPassesProperty);
        this.m_IsInspectingBetweenRoughAndFinish = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyIsInspectingBetweenRoughAndFinishProperty);
        this.m_IsInspectingEndOfOperation = new EditableBoolViewModel();
        RegisterPropertyDestroyer(DestroyIsInspectingEndOfOperationProperty);
        // RelayCommand<string> passes the command parameter straight to
        // OnEnumApplyConditionsToCommand; no CanExecute predicate is supplied.
        this.m_EnumApplyConditionsToCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnEnumApplyConditionsToCommand);
        RegisterPropertyDestroyer(DestroyEnumApplyConditionsToCommandProperty);
    }

#pragma warning disable HAA0401
#pragma warning disable HAA0603
    /// <summary>
    /// Reached only from Dispose(true) below; the flag test makes a second call do nothing.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    unsafe private void Dispose()
    {
        // Nothing unmanaged is held at this level; only the disposed flag is set.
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
    #region Methods
#pragma warning disable HAA0506
    private void OnEnumApplyConditionsToCommand(string value)
    {
        // Enum.Parse is case-sensitive: "Both" gives PassMethod.Both and "2" also gives Both.
        // "both" or an unknown name throws ArgumentException, and null throws
        // ArgumentNullException. A number outside the enum, such as "7", parses without error to
        // an undefined value. The result goes into the Value of ApplyConditionsTo. The command
        // must therefore not run after DestroyApplyConditionsToProperty has cleared that field.
        ApplyConditionsTo.Value = (ToolpathLatheThreadCustomConditionsViewModel.PassMethod)Enum.Parse(typeof(ToolpathLatheThreadCustomConditionsViewModel.PassMethod), value);
        GC.KeepAlive(this);
    }

#pragma warning restore HAA0506
    #endregion Methods
    #region Virtual and Overridden Properties
#pragma warning disable HAA0601
    /// <summary>
    /// DisplayName supplies the label that property grids and other TypeDescriptor consumers show
    /// for the command.
    /// </summary>
    [DisplayName("EnumApplyConditionsToCommand")]
    public ICommand EnumApplyConditionsToCommand
    {
        get
        {
            return this.m_EnumApplyConditionsToCommand;
        }
    }

    private void DestroyEnumApplyConditionsToCommandProperty()
    {
        m_InPropertyDestroyer = true;
        // Keeping the old command in a local lets the field be nulled before the notification and
        // the object still be released afterwards.
        ICommand originalValue = this.m_EnumApplyConditionsToCommand;
        this.m_EnumApplyConditionsToCommand = null;
        RaisePropertyChanged("EnumApplyConditionsToCommand");
        {
            // The as test accepts any ICommand: one that implements IDisposable is disposed, and
            // any other is simply dropped with the field.
            IDisposable disposable = originalValue as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public ToolpathLatheThreadCustomConditionsViewModel.EditablePassMethodViewModel ApplyConditionsTo => this.m_ApplyConditionsTo;

    private void DestroyApplyConditionsToProperty()
    {
        m_InPropertyDestroyer = true;
        // Disposing this editor runs its whole chain down to EditableValueViewModelBase3, which
        // detaches both value observers through Module1.
        ToolpathLatheThreadCustomConditionsViewModel.EditablePassMethodViewModel originalValue = this.m_ApplyConditionsTo;
        this.m_ApplyConditionsTo = null;
        RaisePropertyChanged("ApplyConditionsTo");
        {
            ((IDisposable)originalValue)?.Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableBoolViewModel UseNumberOfRoughPasses => this.m_UseNumberOfRoughPasses;

    private void DestroyUseNumberOfRoughPassesProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_UseNumberOfRoughPasses;
        this.m_UseNumberOfRoughPasses = null;
        RaisePropertyChanged("UseNumberOfRoughPasses");
        // The null test makes a second run harmless: with the field already null, only the change
        // notification repeats.
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableIntViewModel NumberOfRoughPasses => this.m_NumberOfRoughPasses;

    private void DestroyNumberOfRoughPassesProperty()
    {
        m_InPropertyDestroyer = true;
        EditableIntViewModel originalValue = this.m_NumberOfRoughPasses;
        this.m_NumberOfRoughPasses = null;
        // Handlers bound to NumberOfRoughPasses receive the change with the property already null,
        // so they can drop the binding before the editor is disposed.
        RaisePropertyChanged("NumberOfRoughPasses");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableBoolViewModel IsInspectingEachCutDepth => this.m_IsInspectingEachCutDepth;

    private void DestroyIsInspectingEachCutDepthProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_IsInspectingEachCutDepth;
        this.m_IsInspectingEachCutDepth = null;
        RaisePropertyChanged("IsInspectingEachCutDepth");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableBoolViewModel UseNumberOfFinishPasses => this.m_UseNumberOfFinishPasses;

    private void DestroyUseNumberOfFinishPassesProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_UseNumberOfFinishPasses;
        this.m_UseNumberOfFinishPasses = null;
        RaisePropertyChanged("UseNumberOfFinishPasses");
        // Same clear, notify, dispose order as every other destroyer here; only the field and the
        // property name differ.
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableIntViewModel NumberOfFinishPasses => this.m_NumberOfFinishPasses;

    private void DestroyNumberOfFinishPassesProperty()
    {
        m_InPropertyDestroyer = true;
        EditableIntViewModel originalValue = this.m_NumberOfFinishPasses;
        this.m_NumberOfFinishPasses = null;
        RaisePropertyChanged("NumberOfFinishPasses");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableBoolViewModel IsInspectingBetweenRoughAndFinish => this.m_IsInspectingBetweenRoughAndFinish;

    private void DestroyIsInspectingBetweenRoughAndFinishProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_IsInspectingBetweenRoughAndFinish;
        this.m_IsInspectingBetweenRoughAndFinish = null;
        RaisePropertyChanged("IsInspectingBetweenRoughAndFinish");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    public EditableBoolViewModel IsInspectingEndOfOperation => this.m_IsInspectingEndOfOperation;

    private void DestroyIsInspectingEndOfOperationProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_IsInspectingEndOfOperation;
        this.m_IsInspectingEndOfOperation = null;
        RaisePropertyChanged("IsInspectingEndOfOperation");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    #endregion
    #region Private Fields
    
#pragma warning disable HAA0303
    /// <summary>
    /// Set once by the private Dispose and never cleared.
    /// </summary>
    private bool m_IsDisposed;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    /// <summary>
    /// Typed as ICommand so the destroyer can null it; the getter returns null after disposal.
    /// </summary>
    ICommand m_EnumApplyConditionsToCommand;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    ToolpathLatheThreadCustomConditionsViewModel.EditablePassMethodViewModel m_ApplyConditionsTo;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_UseNumberOfRoughPasses;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableIntViewModel m_NumberOfRoughPasses;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_IsInspectingEachCutDepth;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_UseNumberOfFinishPasses;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableIntViewModel m_NumberOfFinishPasses;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_IsInspectingBetweenRoughAndFinish;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_IsInspectingEndOfOperation;
    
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
        // Dispose(true) marks this level first, then calls
        // CustomConditionsViewModelBase.Dispose(true) in a finally, so the base still runs if the
        // first step throws.
        if (isDisposing)
        {
            try
            {
                Dispose();
            }
            finally
            {
                // Release unmanaged resources of the base class
                base.Dispose(disposing: true);
            }
        }
        else
        {
            // Dispose(false) touches nothing of this level and only forwards to the base.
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

    /// <summary>
    /// Adds nothing but its own disposed flag; Value, AssignValueCommand, the value collections and
    /// the observers all come from EditableEnumViewModel3 and EditableValueViewModelBase3.
    /// </summary>
    public class EditablePassMethodViewModel : ManagedUI.Interop.EditableEnumViewModel3, System.IDisposable
    {
        #region Constructors and Destructors
        /// <summary>
        /// The sub-model pointer goes straight to EditableEnumViewModel3, which builds the assign
        /// command and passes the pointer on to EditableValueViewModelBase3.
        /// </summary>
        public unsafe EditablePassMethodViewModel(IToolpathLatheThreadCustomConditions.IEditablePassMethod* pNativeModel) : base(pNativeModel)
        {
        }

#pragma warning disable HAA0401
#pragma warning disable HAA0603
        [HandleProcessCorruptedStateExceptions]
        unsafe private void Dispose()
        {
            // Nothing unmanaged is held at this level; only the disposed flag is set.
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
        #region Private Fields
        
#pragma warning disable HAA0303
        private bool m_IsDisposed;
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
            // Full chain on Dispose(true): this flag is set, then EditableEnumViewModel3 marks
            // itself. Next, EditableValueViewModelBase3 detaches both value observers, releases
            // its base and disposes the two observer handles.
            if (isDisposing)
            {
                try
                {
                    Dispose();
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
    }
}
}
