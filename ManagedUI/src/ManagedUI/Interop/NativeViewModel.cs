/*
 * Base view model for a native feed-rate unit value, built like the spindle-speed base. It has a
 * handle and an observer for the model, locked event accessors, no reported data errors, and a
 * list of destroy actions that ReleaseModel runs once. Dispose releases these parts in order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace ManagedUI.Interop;

[TypeConverter(typeof (ExpandableObjectConverter))]
public partial class NativeViewModel : 
  IViewModelBase,
  IDisposable
{
  public static string IsInvalidPropertyName;
  public static string ErrorSeverity;
  public static string WarningSeverity;
  public static string InformationSeverity;
  private PropertyChangedEventHandler m_PropertyChangedHandler;
  private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;
  /// <summary>
  /// Holds the record for the native value; RawNativeModel reads the model pointer out of it.
  /// </summary>
  protected readonly FeedRateUnitValueHandle m_spNativeModel;
  protected unsafe IObservableModelProxy* m_pModelProxy;
  protected bool m_InPropertyDestroyer;
  private readonly FeedRateUnitValueObserver m_spModelObserver;
  private bool m_IsDisposed;
  /// <summary>
  /// Multicast list of destroy actions; ReleaseModel invokes it and then drops it.
  /// </summary>
  private Action m_PropertyDestroyer;

  /// <summary>
  /// Takes a counted reference to the host's model and attaches an observer to its proxy;
  /// Dispose releases both.
  /// </summary>
  public unsafe NativeViewModel(NativeFeedRateUnitValue* pNativeModel)
  {
    this.m_spNativeModel = new FeedRateUnitValueHandle(pNativeModel);
    // Every host model begins with its observable proxy.
    this.m_pModelProxy = (IObservableModelProxy*) pNativeModel;
    // The observer is attached to the same proxy that the model handle was created from.
    this.m_spModelObserver = new FeedRateUnitValueObserver(this.m_pModelProxy);
  }

  public virtual event PropertyChangedEventHandler PropertyChanged
  {
    // Locks this instance so that concurrent subscribers are combined without one being lost.
    [MethodImpl(MethodImplOptions.Synchronized)] add
    {
      this.m_PropertyChangedHandler = (PropertyChangedEventHandler) Delegate.Combine(this.m_PropertyChangedHandler, value);
      GC.KeepAlive(this);
    }
    [MethodImpl(MethodImplOptions.Synchronized)] remove
    {
      this.m_PropertyChangedHandler = (PropertyChangedEventHandler) Delegate.Remove(this.m_PropertyChangedHandler, value);
      GC.KeepAlive(this);
    }
  }

  [SpecialName]
  protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // A local copy, so a handler removed on another thread between the check and the call cannot
    // cause a call through null.
    PropertyChangedEventHandler propertyChanged = this.m_PropertyChangedHandler;
    if (propertyChanged == null)
      return;
    propertyChanged(sender, e);
  }

  public virtual void RaisePropertyChanged(string propertyName)
  {
    this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
  }

  public virtual bool HasErrors { [return: MarshalAs(UnmanagedType.U1)] get; }

  public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
  {
    [MethodImpl(MethodImplOptions.Synchronized)] add
    {
      this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Combine(this.m_ErrorsChangedHandler, value);
      GC.KeepAlive(this);
    }
    [MethodImpl(MethodImplOptions.Synchronized)] remove
    {
      this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>) Delegate.Remove(this.m_ErrorsChangedHandler, value);
      GC.KeepAlive(this);
    }
  }

  [SpecialName]
  protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
  {
    EventHandler<DataErrorsChangedEventArgs> errorsChanged = this.m_ErrorsChangedHandler;
    if (errorsChanged == null)
      return;
    errorsChanged(sender, e);
  }

  public void RaiseErrorsChanged(string propertyName)
  {
    this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
  }

  /// <summary>
  /// Both IDataErrorInfo members return empty strings and GetErrors returns null, meaning no errors
  /// are reported.
  /// </summary>
  string IDataErrorInfo.Error => string.Empty;

  string IDataErrorInfo.this[string propertyName] => string.Empty;

  System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName) => null;

  public bool IsInvalid { [return: MarshalAs(UnmanagedType.U1)] get; }

  [Browsable(false)]
  public unsafe NativeFeedRateUnitValue* RawNativeModel
  {
    get
    {
      // Reads the record's first field through the handle, so it is valid only until Dispose has
      // released the handle.
      NativeFeedRateUnitValue* model = this.m_spNativeModel.GetNativePointer();
      GC.KeepAlive(this);
      return model;
    }
  }

  /// <summary>
  /// Runs the registered property destroyers once, while the native model is still held.
  /// </summary>
  private void ReleaseModel()
  {
    // m_IsDisposed is set before any destroyer runs, so a re-entrant Dispose from a listener
    // returns early; a throwing destroyer stops the rest of the list, and those are never retried.
    if (this.m_IsDisposed)
      return;
    this.m_IsDisposed = true;
    if (this.m_PropertyDestroyer != null)
      this.m_PropertyDestroyer();
    this.m_PropertyDestroyer = null;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // On the finalizer path this class releases nothing.
    if (!disposing)
      return;
    try
    {
      // The property destroyers run first, then the observer and the native handle are released,
      // and each later step runs even if an earlier one throws.
      this.ReleaseModel();
    }
    finally
    {
      try
      {
        this.m_spModelObserver.Dispose();
      }
      finally
      {
        this.m_spNativeModel.Dispose();
      }
    }
  }

  public void Dispose()
  {
    // SuppressFinalize follows Dispose(true), and KeepAlive holds this object until both calls
    // have finished.
    this.Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
