/*
 * Completes the spindle-speed unit editor. It turns native values into SpindleSpeedUnit entries
 * for the base class's lists and exposes a command that sets Value from a string. The command is
 * created in the constructor and dropped by a registered destroyer.
 */
using BriraTro.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;

#nullable disable
namespace ManagedUI.Interop;

public partial class EditableEnumValueBase4 : EditableValueBase3
{
  private bool m_IsDisposed;
  private ICommand m_AssignValueCommand;

  private void MarkDisposed()
  {
    if (this.m_IsDisposed)
      return;
    this.m_IsDisposed = true;
  }

  [DisplayName("AssignValueCommand")]
  [Browsable(false)]
  public ICommand AssignValueCommand => this.m_AssignValueCommand;

  /// <summary>
  /// The base constructor has already registered the EnterKeyCommand destroyer, so this one is
  /// added after it.
  /// </summary>
  public unsafe EditableEnumValueBase4(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* pNativeModel)
    : base(pNativeModel)
  {
    this.m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(this.OnAssignValueCommand);
    this.RegisterPropertyDestroyer(this.DestroyAssignValueCommandProperty);
  }

  // The native value holds the unit's number.
  protected override unsafe void AddCollectionValue(
    ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> collection,
    NativeLayout.SpindleSpeedUnitValue* spValue)
  {
    collection.Add(*(ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit*) spValue);
  }

  protected override unsafe void RemoveCollectionValue(
    ObservableCollection<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> collection,
    NativeLayout.SpindleSpeedUnitValue* spValue)
  {
    // Removes the first equal entry, and changes nothing if the unit is absent; Add above accepts
    // duplicates.
    collection.Remove(*(ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit*) spValue);
  }

  private void DestroyAssignValueCommandProperty()
  {
    this.m_InPropertyDestroyer = true;
    ICommand assignValueCommand = this.m_AssignValueCommand;
    this.m_AssignValueCommand = null;
    this.RaisePropertyChanged("AssignValueCommand");
    // Only commands that implement IDisposable are disposed; any other command is simply released.
    if (assignValueCommand is IDisposable disposable)
      disposable.Dispose();
    GC.KeepAlive(this);
  }

  /// <summary>
  /// This auto-property replaces both base accessors, so the base field m_Value goes unused here,
  /// and setting it raises no PropertyChanged.
  /// </summary>
  public override ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit Value { get; set; }

  private void OnAssignValueCommand(string value)
  {
    // Enum.Parse is case-sensitive and accepts a name or a number: "ConstantSurfaceSpeed" and "1"
    // both give ConstantSurfaceSpeed, "7" gives the undefined value 7, and an unknown name or a
    // null parameter throws.
    this.Value = (ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit) Enum.Parse(typeof(ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit), value);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
    {
      try
      {
        if (this.m_IsDisposed)
          return;
        this.m_IsDisposed = true;
      }
      finally
      {
        base.Dispose(true);
      }
    }
    else
    {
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
