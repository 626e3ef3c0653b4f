/*
 * Holds the editable state of a spindle-speed unit: the current value, the editor flags and
 * commands, and observable lists of standard and recent units that subclasses fill through
 * AddCollectionValue and RemoveCollectionValue. Two value observers are attached to the model
 * proxy at construction. Dispose detaches them before the base releases the model, and deletes
 * their records only afterwards.
 */
using BriraTro.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;

#nullable disable
namespace ManagedUI.Interop;

/// <summary>
/// nq drops the quotes around DebuggerDisplay, which wraps the current Value in braces, for example
/// {ConstantSurfaceSpeed}.
/// </summary>
[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class EditableValueBase3 : NativeSpindleSpeedUnitViewModel, IDisposable
{
  private bool m_IsDisposed;
  private ICommand m_EnterKeyCommand;
  private ICommand m_DeleteCommand;
  private ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit m_Value;
  private ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> m_StandardValues;
  private ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> m_RecentValues;
  private readonly NativeValuesObserver m_spStandardValuesObserver;
  private readonly NativeValuesObserver m_spRecentValuesObserver;

  /// <summary>
  /// Attaches the observers through which the host reports its standard and recent units.
  /// </summary>
  protected unsafe EditableValueBase3(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* pNativeModel)
    : base(pNativeModel)
  {
    // Both observers use the proxy that the base constructor has already set by this point.
    this.m_spStandardValuesObserver = new NativeValuesObserver(this.m_pModelProxy);
    this.m_spRecentValuesObserver = new NativeValuesObserver(this.m_pModelProxy);
    this.m_StandardValues = new ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit>();
    this.m_RecentValues = new ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit>();
    // Registered here, so in the multicast list it comes before any destroyer a subclass adds.
    this.RegisterPropertyDestroyer(this.DestroyEnterKeyCommandProperty);
  }

  /// <summary>
  /// Runs once. It passes each observer's proxy to ReleaseObserver and then resets the holder, the
  /// standard list first and the recent list second; the records themselves stay allocated until
  /// Dispose disposes the observers.
  /// </summary>
  private unsafe void ReleaseValueObservers()
  {
    if (this.m_IsDisposed)
      return;
    NativeMethods.ReleaseObserver(this.m_spStandardValuesObserver.op_MemberSelection());
    this.m_spStandardValuesObserver.reset();
    NativeMethods.ReleaseObserver(this.m_spRecentValuesObserver.op_MemberSelection());
    this.m_spRecentValuesObserver.reset();
    if (this.m_IsDisposed)
      return;
    this.m_IsDisposed = true;
  }

  /// <summary>
  /// Called with a native value to add to or remove from one of the two lists; the subclass decides
  /// how that value becomes a SpindleSpeedUnit.
  /// </summary>
  protected abstract unsafe void AddCollectionValue(
    ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> collection,
    NativeLayout.SpindleSpeedUnitValue* spValue);

  protected abstract unsafe void RemoveCollectionValue(
    ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> collection,
    NativeLayout.SpindleSpeedUnitValue* spValue);

  [Category("EditableValue")]
  [DisplayName("EnterKeyCommand")]
  public ICommand EnterKeyCommand => this.m_EnterKeyCommand;

  private void DestroyEnterKeyCommandProperty()
  {
    this.m_InPropertyDestroyer = true;
    ICommand enterKeyCommand = this.m_EnterKeyCommand;
    this.m_EnterKeyCommand = null;
    this.RaisePropertyChanged("EnterKeyCommand");
    if (enterKeyCommand is IDisposable disposable)
      disposable.Dispose();
    GC.KeepAlive(this);
  }

  [Category("EditableValue")]
  [DisplayName("DeleteCommand")]
  public ICommand DeleteCommand => this.m_DeleteCommand;

  [Category("EditableValue")]
  public virtual ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit Value
  {
    get => this.m_Value;
    // Stores the value without notifying; a subclass may replace both accessors, as
    // EditableEnumValueBase4 does.
    set => this.m_Value = value;
  }

  [Category("EditableValue")]
  public bool IsEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool IsReadOnly { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool IsHardLocked { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool IsSoftLocked { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool HasSyntaxError { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool HasValue { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> StandardValues
  {
    get => this.m_StandardValues;
    // Replacing the list swaps the reference and raises nothing.
    set => this.m_StandardValues = value;
  }

  [Category("EditableValue")]
  public bool UseRecentValues { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public bool CanRemoveRecentValues { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

  [Category("EditableValue")]
  public ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> RecentValues
  {
    get => this.m_RecentValues;
    set => this.m_RecentValues = value;
  }

  protected virtual string DebuggerDisplay
  {
    get
    {
      string display = "{" + this.Value.ToString() + "}";
      GC.KeepAlive(this);
      return display;
    }
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      try
      {
        // Order: the observers are detached first while the model is still held, then the base
        // runs the destroyers and releases its own observer and handle, then the recent and
        // standard observer records are deleted; the nested finally blocks make each step run even
        // if an earlier one throws.
        this.ReleaseValueObservers();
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
            this.m_spRecentValuesObserver.Dispose();
          }
          finally
          {
            this.m_spStandardValuesObserver.Dispose();
          }
        }
      }
    }
    else
    {
      // Nothing is released on the finalizer path, and the base returns at once for false.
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
