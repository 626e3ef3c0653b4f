/*
 * Wraps a native lathe feeds-and-speeds model for binding. The constructor builds child view
 * models for feed rate, spindle speed and their unit choices, reading the two unit sub-models, the
 * feed-rate unit list and the metric flag from the native struct, and fills the spindle-speed unit
 * list from the enum. Each child has a matching destroy method, handed to
 * RegisterPropertyDestroyer, that clears its field, announces the change and then disposes the old
 * child. The nested classes wrap single native values; their Dispose overrides only record a flag
 * and pass the call on to their bases.
 */
using ManagedUI.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace BriraTro.ViewModels;

public class ToolpathLatheFeedsAndSpeedsViewModel : ObservableNativeModel
{
  private bool m_IsDisposed;
  private EditableDoubleViewModel m_FeedRate;
  private ToolpathLatheFeedsAndSpeedsViewModel.EditableFeedRateUnitViewModel m_DefineFeedRateBy;
  private FeedRateUnitValueCollection m_FeedRateUnits;
  private EditableIntViewModel m_SpindleSpeed;
  private ToolpathLatheFeedsAndSpeedsViewModel.EditableSpindleSpeedUnitViewModel m_DefineSpindleSpeedBy;
  private bool m_IsMetric;
  private IEnumerable<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> m_SpindleSpeedUnits;

  /// <summary>
  /// pNativeModel must point to a live native model while the constructor runs, since four of its
  /// members are read here; FeedRate and SpindleSpeed, by contrast, are created with no native
  /// input.
  /// </summary>
  public unsafe ToolpathLatheFeedsAndSpeedsViewModel(IToolpathLatheFeedsAndSpeeds* pNativeModel)
    : base(pNativeModel)
  {
    this.m_FeedRate = new EditableDoubleViewModel();
    this.m_DefineFeedRateBy = new ToolpathLatheFeedsAndSpeedsViewModel.EditableFeedRateUnitViewModel(pNativeModel->DefineFeedRateBy);
    // The field is passed by ref so the callee can assign m_FeedRateUnits directly rather than
    // return a value.
    this.InitializeCollection(ref this.m_FeedRateUnits, pNativeModel->FeedRateUnits);
    this.m_SpindleSpeed = new EditableIntViewModel();
    this.m_DefineSpindleSpeedBy = new ToolpathLatheFeedsAndSpeedsViewModel.EditableSpindleSpeedUnitViewModel(pNativeModel->DefineSpindleSpeedBy);
    // Five destroyers, registered in declaration order, one for each child created above; IsMetric
    // and SpindleSpeedUnits hold nothing disposable and get none.
    this.RegisterPropertyDestroyer(this.DestroyFeedRateProperty);
    this.RegisterPropertyDestroyer(this.DestroyDefineFeedRateByProperty);
    this.RegisterPropertyDestroyer(this.DestroyFeedRateUnitsProperty);
    this.RegisterPropertyDestroyer(this.DestroySpindleSpeedProperty);
    this.RegisterPropertyDestroyer(this.DestroyDefineSpindleSpeedByProperty);
    // The native flag is an integer: any nonzero value reads as metric, 0 as not metric.
    this.IsMetric = pNativeModel->IsMetric != 0;
    // The units in the order of their numbers, as Enum.GetValues gives them.
    this.SpindleSpeedUnits = (ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit[]) Enum.GetValues(typeof (ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit));
  }

  private void MarkDisposed()
  {
    // Only sets the flag; a second call changes nothing.
    if (this.m_IsDisposed)
      return;
    this.m_IsDisposed = true;
  }

  public EditableDoubleViewModel FeedRate => this.m_FeedRate;

  private void DestroyFeedRateProperty()
  {
    // The field is cleared before PropertyChanged is raised, so a listener that reads FeedRate
    // during the notification gets null, and the old instance is disposed only after the
    // notification has gone out; GC.KeepAlive keeps this object reachable until the end.
    this.m_InPropertyDestroyer = true;
    EditableDoubleViewModel feedRate = this.m_FeedRate;
    this.m_FeedRate = null;
    this.RaisePropertyChanged("FeedRate");
    feedRate?.Dispose();
    GC.KeepAlive(this);
  }

  public ToolpathLatheFeedsAndSpeedsViewModel.EditableFeedRateUnitViewModel DefineFeedRateBy => this.m_DefineFeedRateBy;

  private void DestroyDefineFeedRateByProperty()
  {
    // Same sequence as the feed-rate destroyer: clear the field, notify, then dispose the previous
    // unit model.
    this.m_InPropertyDestroyer = true;
    ToolpathLatheFeedsAndSpeedsViewModel.EditableFeedRateUnitViewModel defineFeedRateBy = this.m_DefineFeedRateBy;
    this.m_DefineFeedRateBy = null;
    this.RaisePropertyChanged("DefineFeedRateBy");
    defineFeedRateBy?.Dispose();
    GC.KeepAlive(this);
  }

  public FeedRateUnitValueCollection FeedRateUnits => this.m_FeedRateUnits;

  private void DestroyFeedRateUnitsProperty()
  {
    // The unit collection is cleared and announced before it is disposed, as with the other
    // children.
    this.m_InPropertyDestroyer = true;
    FeedRateUnitValueCollection feedRateUnits = this.m_FeedRateUnits;
    this.m_FeedRateUnits = null;
    this.RaisePropertyChanged("FeedRateUnits");
    feedRateUnits?.Dispose();
    GC.KeepAlive(this);
  }

  public EditableIntViewModel SpindleSpeed => this.m_SpindleSpeed;

  private void DestroySpindleSpeedProperty()
  {
    // Clears, notifies and then disposes the spindle-speed value, in the same order as the others.
    this.m_InPropertyDestroyer = true;
    EditableIntViewModel spindleSpeed = this.m_SpindleSpeed;
    this.m_SpindleSpeed = null;
    this.RaisePropertyChanged("SpindleSpeed");
    spindleSpeed?.Dispose();
    GC.KeepAlive(this);
  }

  public ToolpathLatheFeedsAndSpeedsViewModel.EditableSpindleSpeedUnitViewModel DefineSpindleSpeedBy => this.m_DefineSpindleSpeedBy;

  private void DestroyDefineSpindleSpeedByProperty()
  {
    // Same clear, notify, dispose order for the spindle-speed unit model.
    this.m_InPropertyDestroyer = true;
    ToolpathLatheFeedsAndSpeedsViewModel.EditableSpindleSpeedUnitViewModel defineSpindleSpeedBy = this.m_DefineSpindleSpeedBy;
    this.m_DefineSpindleSpeedBy = null;
    this.RaisePropertyChanged("DefineSpindleSpeedBy");
    defineSpindleSpeedBy?.Dispose();
    GC.KeepAlive(this);
  }

  public bool IsMetric
  {
    // U1 marshals the bool as a single byte for native callers.
    [return: MarshalAs(UnmanagedType.U1)]
    get => this.m_IsMetric;
    [param: MarshalAs(UnmanagedType.U1)]
    private set
    {
      // Notifies only on a real change; because the setter is private, the only assignment here is
      // the one in the constructor.
      if (this.m_IsMetric == value)
        return;
      this.m_IsMetric = value;
      this.RaisePropertyChanged("IsMetric");
    }
  }

  public IEnumerable<ToolpathLatheFeedsAndSpeedsViewModel.SpindleSpeedUnit> SpindleSpeedUnits
  {
    get => this.m_SpindleSpeedUnits;
    private set
    {
      // Compares references, so assigning a new array with the same units still counts as a change
      // and raises the notification.
      if (this.m_SpindleSpeedUnits == value)
        return;
      this.m_SpindleSpeedUnits = value;
      this.RaisePropertyChanged("SpindleSpeedUnits");
    }
  }

  [HandleProcessCorruptedStateExceptions]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // The return inside try still runs the finally, so base.Dispose(true) is reached on every
    // disposing call; m_IsDisposed only records that one has happened.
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
      // On the finalizer path this class has nothing of its own to release, so the call goes
      // straight to the base.
      try
      {
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }

  /// <summary>
  /// Binds the feed-rate unit sub-model of the native struct; all behavior comes from
  /// AssignableFeedRateValue, and Dispose adds only the flag.
  /// </summary>
  public class EditableFeedRateUnitViewModel : AssignableFeedRateValue
  {
    private bool m_IsDisposed;

    public unsafe EditableFeedRateUnitViewModel(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* pNativeModel)
      : base(pNativeModel)
    {
    }

    private void MarkDisposed()
    {
      if (this.m_IsDisposed)
        return;
      this.m_IsDisposed = true;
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

  /// <summary>
  /// Members take the values 0, 1 and 2 by their position.
  /// </summary>
  public enum FeedRateUnit
  {
    UnitsPerRevolution,
    UnitsPerMinute,
    MicroUnits,
  }

  /// <summary>
  /// Binds the spindle-speed unit sub-model through EditableEnumValueBase4, whose command and lists
  /// work in SpindleSpeedUnit values.
  /// </summary>
  public class EditableSpindleSpeedUnitViewModel : EditableEnumValueBase4
  {
    private bool m_IsDisposed;

    public unsafe EditableSpindleSpeedUnitViewModel(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* pNativeModel)
      : base(pNativeModel)
    {
    }

    private void MarkDisposed()
    {
      if (this.m_IsDisposed)
        return;
      this.m_IsDisposed = true;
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

  /// <summary>
  /// RevolutionsPerMinute is 0 and ConstantSurfaceSpeed is 1; EditableEnumValueBase4 reads native
  /// values straight into this type, so these positions have to match the numbers the native side
  /// stores.
  /// </summary>
  public enum SpindleSpeedUnit
  {
    RevolutionsPerMinute,
    ConstantSurfaceSpeed,
  }

  /// <summary>
  /// Wraps one NativeFeedRateUnitValue through NativeViewModel, which holds the handle and observer
  /// for it.
  /// </summary>
  public class FeedRateUnitValueViewModel : NativeViewModel
  {
    private bool m_IsDisposed;

    public unsafe FeedRateUnitValueViewModel(NativeFeedRateUnitValue* pNativeModel)
      : base(pNativeModel)
    {
    }

    private void MarkDisposed()
    {
      if (this.m_IsDisposed)
        return;
      this.m_IsDisposed = true;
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
}
