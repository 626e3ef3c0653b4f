/*
 * Presents a lathe stock-to-leave host model to the UI as three editable values and a display-axis
 * choice. The constructor reads the host's Y-label flag once and sets it through its property. The
 * RaisePropertyChanged override then recomputes DefineDisplayModeAxisAs, so a label change raises
 * the label notification first and the axis notification second. The editors are created in the
 * constructor and registered as destroyers with ObservableViewModelBase. Its Dispose(true) runs
 * them after this class marks itself disposed, and before it releases the model observer and the
 * native model handle.
 */
namespace BriraTro.ViewModels {
using System;
using System.Linq;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

/// <summary>
/// Summary description for ToolpathLatheStockToLeaveViewModel class.
/// </summary>
public partial class ToolpathLatheStockToLeaveViewModel : ManagedUI.Interop.ObservableViewModelBase, IDisposable
{
    #region Enumerations
    public enum DisplayModeAxis : int
    {
        X = 0,
        Y
    }
    #endregion
    #region Public Properties
    public DisplayModeAxis DefineDisplayModeAxisAs
    {
        get
        {
            return this.m_DefineDisplayModeAxisAs;
        }
        private set
        {
            // The equality test keeps repeated CalcDefineDisplayModeAxisAs calls silent: only an
            // actual change of axis raises DefineDisplayModeAxisAs.
            if (this.m_DefineDisplayModeAxisAs != value)
            {
                this.m_DefineDisplayModeAxisAs = value;
                RaisePropertyChanged("DefineDisplayModeAxisAs");
            }
        }
    }
    public bool IsStockToLeaveLabelYAxis
    {
        get
        {
            return this.m_IsStockToLeaveLabelYAxis;
        }
        set
        {
            // Setting the same value raises nothing, so the constructor stays silent when the host
            // reports zero, since the field already starts false.
            if (this.m_IsStockToLeaveLabelYAxis != value)
            {
                this.m_IsStockToLeaveLabelYAxis = value;
                RaisePropertyChanged("IsStockToLeaveLabelYAxis");
            }
        }
    }
    /// <summary>
    /// Returns null once DestroyXProperty has run during disposal; Z and IsLocked behave the same
    /// after their destroyers.
    /// </summary>
    public EditableDoubleViewModel X => this.m_X;
    public EditableDoubleViewModel Z => this.m_Z;
    public EditableBoolViewModel IsLocked => this.m_IsLocked;
    #endregion
    #region Constructors and Destructors
    public unsafe ToolpathLatheStockToLeaveViewModel(IToolpathLatheStockToLeave* pNativeModel) : base(pNativeModel)
    {
        // The editors are built with no arguments, so this constructor does not tie them to
        // pNativeModel.
        this.m_X = new EditableDoubleViewModel();
        this.m_Z = new EditableDoubleViewModel();
        this.m_IsLocked = new EditableBoolViewModel();
        // Set through the property, so the display axis follows the host's label setting.
        this.IsStockToLeaveLabelYAxis = pNativeModel->IsStockToLeaveLabelYAxis != 0;
        // The base's multicast delegate runs destroyers in registration order: DestroyXProperty,
        // then DestroyZProperty, then DestroyIsLockedProperty. RegisterPropertyDestroyer ignores a
        // method that is already in the list.
        this.RegisterPropertyDestroyer(this.DestroyXProperty);
        this.RegisterPropertyDestroyer(this.DestroyZProperty);
        this.RegisterPropertyDestroyer(this.DestroyIsLockedProperty);
    }
#pragma warning disable HAA0401
#pragma warning disable HAA0603
    /// <summary>
    /// Called from Dispose(true) below, before the base disposal; it only flips m_IsDisposed, and
    /// the test turns a repeat call into a no-op.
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
    #region Overridden Methods
#pragma warning disable HAA0601
    /// <summary>
    /// 
    /// </summary>
    /// <param name="propertyName"></param>
    public override void RaisePropertyChanged(string propertyName)
    {
        // The base raises first, so listeners see the label change before the derived axis change;
        // Equals on a null name would throw after that event, and every caller here passes a
        // literal.
        base.RaisePropertyChanged(propertyName);
        if (propertyName.Equals("IsStockToLeaveLabelYAxis"))
        {
            CalcDefineDisplayModeAxisAs();
        }
    }
    #endregion
#pragma warning restore HAA0601

    #region Properties
#pragma warning disable HAA0601
    private void DestroyXProperty()
    {
        m_InPropertyDestroyer = true;
        // The field is cleared before the notification, so a handler that reads X during it gets
        // null rather than an editor about to be disposed; disposal comes after the handlers have
        // run.
        EditableDoubleViewModel originalValue = this.m_X;
        this.m_X = null;
        RaisePropertyChanged("X");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        // KeepAlive holds this object reachable until the end of the method while the editor is
        // torn down.
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    private void DestroyZProperty()
    {
        m_InPropertyDestroyer = true;
        EditableDoubleViewModel originalValue = this.m_Z;
        this.m_Z = null;
        RaisePropertyChanged("Z");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    
#pragma warning restore HAA0601
    
#pragma warning disable HAA0601
    private void DestroyIsLockedProperty()
    {
        m_InPropertyDestroyer = true;
        EditableBoolViewModel originalValue = this.m_IsLocked;
        this.m_IsLocked = null;
        RaisePropertyChanged("IsLocked");
        if (null != originalValue)
        {
            ((IDisposable)originalValue).Dispose();
        }
        GC.KeepAlive(this);
    }
    #endregion
    #region Methods
    public void CalcDefineDisplayModeAxisAs()
    {
        // Pick the display axis from the Y axis label setting
        DefineDisplayModeAxisAs = IsStockToLeaveLabelYAxis ? DisplayModeAxis.Y : DisplayModeAxis.X;
    }
    #endregion Methods
    #region Private Fields
    /// <summary>
    /// Starts at X, which agrees with the false default of m_IsStockToLeaveLabelYAxis, so the pair
    /// is consistent before the constructor runs.
    /// </summary>
    DisplayModeAxis m_DefineDisplayModeAxisAs = (DisplayModeAxis.X);

    bool m_IsStockToLeaveLabelYAxis;

    
#pragma warning disable HAA0303
    private bool m_IsDisposed;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableDoubleViewModel m_X;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableDoubleViewModel m_Z;
    
#pragma warning restore HAA0303
    
#pragma warning disable HAA0303
    EditableBoolViewModel m_IsLocked;
    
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
        // Dispose(true) first marks this level disposed, then lets the base run the destroyers and
        // release the observer and the native model. The finally lets the base step run even if
        // the first step throws.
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
            // The finalizer path touches nothing of this level, and
            // ObservableViewModelBase.Dispose(false) in turn does no work.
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
