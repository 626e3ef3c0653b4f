/*
 * Base view model for the native spindle-speed unit. It holds a handle and an observer for the
 * native model, provides PropertyChanged and ErrorsChanged with locked add and remove, reports no
 * data errors, and collects destroy actions that subclasses register. Disposing runs the
 * destroyers once, then releases the observer and then the handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#nullable disable
namespace ManagedUI.Interop;

[TypeConverter(typeof (ExpandableObjectConverter))]
public partial class NativeSpindleSpeedUnitViewModel : 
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
  /// Owns the counted reference; RawNativeModel reads the model back through it.
  /// </summary>
  protected readonly SpindleSpeedUnitNativeHandle m_spNativeModel;
  protected unsafe IObservableModelProxy* m_pModelProxy;
  protected bool m_InPropertyDestroyer;
  private readonly SpindleSpeedUnitObserver m_spModelObserver;
  private bool m_IsDisposed;
  private Action m_PropertyDestroyer;

  /// <summary>
  /// Takes a counted reference to the host's model and attaches an observer to its proxy;
  /// Dispose releases both.
  /// </summary>
  public unsafe NativeSpindleSpeedUnitViewModel(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* pNativeModel)
  {
    this.m_spNativeModel = new SpindleSpeedUnitNativeHandle(pNativeModel);
    // Every host model begins with its observable proxy.
    this.m_pModelProxy = (IObservableModelProxy*) pNativeModel;
    this.m_spModelObserver = new SpindleSpeedUnitObserver(this.m_pModelProxy);
  }

  public virtual event PropertyChangedEventHandler PropertyChanged
  {
    // Synchronized locks this instance, so concurrent adds and removes do not lose a handler while
    // the delegate is rebuilt.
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
    // The handler is copied to a local so that a concurrent remove cannot null it between the
    // check and the call.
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
  /// Error and the indexer always return an empty string and GetErrors returns null, so neither
  /// interface reports any error.
  /// </summary>
  string IDataErrorInfo.Error => string.Empty;

  string IDataErrorInfo.this[string propertyName] => string.Empty;

  System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName) => null;

  public bool IsInvalid { [return: MarshalAs(UnmanagedType.U1)] get; }

  [Browsable(false)]
  public unsafe IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* RawNativeModel
  {
    // Goes through the handle rather than m_pModelProxy, so it is valid only while the handle has
    // not been disposed.
    get
    {
      IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* model = this.m_spNativeModel.GetEditableSpindleSpeedUnit();
      GC.KeepAlive(this);
      return model;
    }
  }

  protected void RegisterPropertyDestroyer(Action destroyer)
  {
    // Array.LastIndexOf compares delegates by target and method, so a repeat registration of the
    // same bound method is ignored: registering DestroyEnterKeyCommandProperty twice leaves one
    // entry, and it runs once.
    if (this.m_PropertyDestroyer == null || Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
      this.m_PropertyDestroyer = (Action) Delegate.Combine(this.m_PropertyDestroyer, destroyer);
    GC.KeepAlive(this);
  }

  /// <summary>
  /// Runs the registered property destroyers once, while the native model is still held.
  /// </summary>
  private void ReleaseModel()
  {
    if (this.m_IsDisposed)
      return;
    // The flag is set before the destroyers run, so a Dispose re-entered from a destroyer or a
    // PropertyChanged listener returns at once; if a destroyer throws, the later ones in the list
    // are skipped and never retried.
    this.m_IsDisposed = true;
    if (this.m_PropertyDestroyer != null)
      this.m_PropertyDestroyer();
    this.m_PropertyDestroyer = null;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // With false nothing is released; the observer and the handle are managed objects and are
    // handled only on the disposing path.
    if (!disposing)
      return;
    try
    {
      this.ReleaseModel();
    }
    finally
    {
      try
      {
        // The observer record is deleted before the handle's record, and the finally makes sure
        // the handle is released even if that step throws.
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
    this.Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
