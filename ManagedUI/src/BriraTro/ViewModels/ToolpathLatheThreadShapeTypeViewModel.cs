/*
 * Wraps native lathe-thread models for data binding. Small sealed handle and observer classes each
 * own one record made by NativeMethods; their Get and op_MemberSelection methods read a pointer
 * from the record's first eight bytes. ViewModelBase2 and EditableViewModelBase pair one model
 * handle with one observer on the model's proxy, and they keep change and error events plus a list
 * of property destroyers that derived constructors register. ToolpathLatheThreadShapeTypeViewModel
 * builds an EditableShapeTypeViewModel child from the model's DefineShapeAs. Through
 * ShapeTypeEnumValue and EditableEnumValueBase, that child holds the shape-type value, two value
 * lists and two value-list observers. Dispose(true) passes down each override to a base that runs
 * the destroyers, then releases the observer, then the model handle.
 */
namespace BriraTro.ViewModels
{
/// <summary>
/// Exposes tool, offset and station numbers as three editable int view models over a native
/// tool-data model, which is handed to the base constructor.
/// </summary>
public class ToolpathLatheToolDataViewModel
  :
    ManagedUI.Interop.NativeToolDataBackedViewModel
{
  /// <summary>
  /// Set on the first Dispose(true) and local to this class; it does not stop base.Dispose from
  /// running on a repeat call, because that call sits in a finally.
  /// </summary>
  private System.Boolean m_IsDisposed;
  private ManagedUI.Interop.EditableIntViewModel m_ToolNumber;
  private ManagedUI.Interop.EditableIntViewModel m_OffsetNumber;
  private ManagedUI.Interop.EditableIntViewModel m_StationNumber;

  /// <summary>
  /// The base receives the native pointer before the three children are created, and the destroyers
  /// are registered in tool, offset, station order.
  /// </summary>
  public unsafe ToolpathLatheToolDataViewModel ( IToolpathLatheToolData* pNativeModel )
    : base ( pNativeModel )
  {
    m_ToolNumber = new ManagedUI.Interop.EditableIntViewModel ();
    m_OffsetNumber = new ManagedUI.Interop.EditableIntViewModel ();
    m_StationNumber = new ManagedUI.Interop.EditableIntViewModel ();
    RegisterPropertyDestroyer ( DestroyToolNumberProperty );
    RegisterPropertyDestroyer ( DestroyOffsetNumberProperty );
    RegisterPropertyDestroyer ( DestroyStationNumberProperty );
  }

  public ManagedUI.Interop.EditableIntViewModel ToolNumber => m_ToolNumber;
  public ManagedUI.Interop.EditableIntViewModel OffsetNumber => m_OffsetNumber;
  public ManagedUI.Interop.EditableIntViewModel StationNumber => m_StationNumber;

  /// <summary>
  /// Marks the object as inside a destroyer, clears the field and raises PropertyChanged before
  /// disposing the old child, so a binding that reads ToolNumber during the notification gets null
  /// and not a disposed object. A second call finds the field null and disposes nothing.
  /// </summary>
  private void DestroyToolNumberProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_ToolNumber;
    m_ToolNumber = null;
    RaisePropertyChanged ( "ToolNumber" );
    if (oldValue != null)
    {
      oldValue.Dispose ();
    }
    // KeepAlive keeps this object reachable until the teardown above has finished.
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Same clear, notify and dispose steps as DestroyToolNumberProperty, applied to OffsetNumber.
  /// </summary>
  private void DestroyOffsetNumberProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_OffsetNumber;
    m_OffsetNumber = null;
    RaisePropertyChanged ( "OffsetNumber" );
    if (oldValue != null)
    {
      oldValue.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Same clear, notify and dispose steps as DestroyToolNumberProperty, applied to StationNumber.
  /// </summary>
  private void DestroyStationNumberProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_StationNumber;
    m_StationNumber = null;
    RaisePropertyChanged ( "StationNumber" );
    if (oldValue != null)
    {
      oldValue.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// When disposing, the local flag is set inside try, so base.Dispose(true) in the finally runs
  /// even if that step throws. On the finalizer path the try is empty and only base.Dispose(false)
  /// runs.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected override
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        if (m_IsDisposed == false)
        {
          m_IsDisposed = true;
        }
      }
      finally
      {
        base.Dispose ( true );
      }
    }
    else
    {
      try
      {
      }
      finally
      {
        base.Dispose ( false );
      }
    }
  }
}
}

public sealed partial class ShapeTypeModelHandle
  :
    System.IDisposable
{
  /// <summary>
  /// Record created by NativeMethods.NewModelRecord; its first eight bytes hold the model pointer
  /// that GetModel and op_MemberSelection return. It is null after either Dispose branch.
  /// </summary>
  unsafe NativeLayout.ShapeTypeModelRecord * pPtr;

  /// <summary>
  /// Casts the shape-type model to its proxy interface for NewModelRecord, which creates the record
  /// this handle owns until Dispose.
  /// </summary>
  public unsafe ShapeTypeModelHandle ( IToolpathLatheThreadShapeType* model )
  {
    this.pPtr = (NativeLayout.ShapeTypeModelRecord*) NativeMethods.NewModelRecord ( (IObservableModelProxy*) model );
  }

  /// <summary>
  /// Deletes the record and sets pPtr to null so the handle no longer refers to it. Dispose(true)
  /// calls this directly, and Dispose(false) reaches it through FinalizeNativePointer.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Reads the record's first eight bytes as a 64-bit value and casts it to the model pointer. For
  /// example, a record whose first word holds address A returns A. KeepAlive keeps the handle
  /// reachable until the read is done.
  /// </summary>
  public unsafe IToolpathLatheThreadShapeType* GetModel ()
  {
    var result = (IToolpathLatheThreadShapeType*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Returns the same pointer as GetModel. SpecialName marks it as an operator-style method for
  /// languages that honour that flag.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public unsafe IToolpathLatheThreadShapeType* op_MemberSelection ()
  {
    var result = (IToolpathLatheThreadShapeType*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Hands the record to Module1.ResetShapeTypeModel. pPtr itself is not changed here, so the
  /// handle still owns and later deletes the same record.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetShapeTypeModel ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches end in DeleteNativePointer; the false branch gets there through
  /// FinalizeNativePointer inside a try with an empty finally.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the record, then SuppressFinalize asks the runtime not to finalize this object, since
  /// the record has already been released.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}

public sealed partial class ShapeTypeModelObserver
  :
    System.IDisposable
{
  /// <summary>
  /// Native observer record. Releasing it follows the same true/false split as ShapeTypeModelHandle.
  /// </summary>
  unsafe NativeLayout.ShapeTypeModelObserverRecord * pPtr;

  /// <summary>
  /// Creates an observer record attached to the given proxy through
  /// NativeMethods.NewObserverRecord. ViewModelBase2 passes the proxy of the same model its
  /// ShapeTypeModelHandle holds.
  /// </summary>
  public unsafe ShapeTypeModelObserver ( IObservableModelProxy* proxy )
  {
    this.pPtr = (NativeLayout.ShapeTypeModelObserverRecord*) NativeMethods.NewObserverRecord ( proxy );
  }

  /// <summary>
  /// Deletes the observer record and sets pPtr to null; both Dispose branches end here.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Hands the observer record to Module1.ResetShapeTypeModelObserver; the record stays owned by
  /// this object.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetShapeTypeModelObserver ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the observer record; the false branch does it through
  /// FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the observer record, then suppresses finalization for this object.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}
namespace ManagedUI.Interop
{
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public partial class ViewModelBase2
  :
    IViewModelBase,
    System.IDisposable
{
  /// <summary>
  /// Declared without initializers, so each of these static strings starts as null.
  /// </summary>
  public static System.String IsInvalidPropertyName;
  public static System.String ErrorSeverity;
  public static System.String WarningSeverity;
  public static System.String InformationSeverity;

  /// <summary>
  /// Backing delegate for PropertyChanged. The add and remove accessors combine into it while
  /// holding the instance lock.
  /// </summary>
  private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandler;
  private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChangedHandler;
  /// <summary>
  /// Owns the native model record; Dispose(true) releases it last.
  /// </summary>
  protected readonly ShapeTypeModelHandle m_spNativeModel;
  /// <summary>
  /// The model pointer viewed as its proxy. It has no release of its own; the base observer and
  /// EditableEnumValueBase's value-list observers attach to it.
  /// </summary>
  protected unsafe IObservableModelProxy* m_pModelProxy;
  /// <summary>
  /// Each destroyer method in this file sets this flag to true as it begins.
  /// </summary>
  protected System.Boolean m_InPropertyDestroyer;
  /// <summary>
  /// Observer on m_pModelProxy; Dispose(true) deletes it before the model handle.
  /// </summary>
  private readonly ShapeTypeModelObserver m_spModelObserver;
  /// <summary>
  /// Guards ReleaseManagedResources so the registered destroyers run at most once per object.
  /// </summary>
  private System.Boolean m_IsDisposed;
  /// <summary>
  /// Multicast list built by RegisterPropertyDestroyer. It is invoked in the order the destroyers
  /// were added and then cleared.
  /// </summary>
  private System.Action m_PropertyDestroyer;

  /// <summary>
  /// Takes a counted reference to the host's model and attaches an observer to its proxy;
  /// Dispose releases both.
  /// </summary>
  public unsafe ViewModelBase2 ( IToolpathLatheThreadShapeType* pNativeModel )
  {
    // The handle is created before the observer, and Dispose(true) releases them in the reverse
    // order.
    this.m_spNativeModel = new ShapeTypeModelHandle ( pNativeModel );
    // Every host model begins with its observable proxy.
    this.m_pModelProxy = (IObservableModelProxy*) pNativeModel;
    this.m_spModelObserver = new ShapeTypeModelObserver ( this.m_pModelProxy );
  }

  public virtual
  event
  System.ComponentModel.PropertyChangedEventHandler PropertyChanged
  {
    // Synchronized takes a lock on this instance for the accessor, so concurrent add and remove
    // calls cannot lose a subscriber while the delegate is being combined.
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    add
    {
      this.m_PropertyChangedHandler = ( this.m_PropertyChangedHandler + value );
      System.GC.KeepAlive ( this );
    }
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    remove
    {
      // Delegate subtraction removes the last matching subscription. Removing a handler that was
      // never added leaves the list unchanged, and removing the final one leaves null.
      this.m_PropertyChangedHandler = ( this.m_PropertyChangedHandler - value );
      System.GC.KeepAlive ( this );
    }
  }

  /// <summary>
  /// Copies the delegate to a local before the null test, so a remove on another thread between the
  /// test and the call cannot make the invocation hit null. Subscribers run in subscription order
  /// on the caller's thread.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  protected virtual
  void raise_PropertyChanged 
  (
    System.Object                                  sender, 
    System.ComponentModel.PropertyChangedEventArgs args
  )
  {
    var handler = this.m_PropertyChangedHandler;
    if (handler != null)
    {
      handler ( sender, args );
    }
  }

  /// <summary>
  /// Always uses this object as the sender; the property name is passed on unchecked, including
  /// null or empty.
  /// </summary>
  public virtual
  void RaisePropertyChanged 
  (
    System.String propertyName
  )
  {
    this.raise_PropertyChanged ( this, new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) );
  }

  /// <summary>
  /// ErrorsChanged uses the same locked combine and remove pattern as PropertyChanged.
  /// </summary>
  public virtual
  event
  System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
  {
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    add
    {
      this.m_ErrorsChangedHandler = ( this.m_ErrorsChangedHandler + value );
      System.GC.KeepAlive ( this );
    }
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    remove
    {
      this.m_ErrorsChangedHandler = ( this.m_ErrorsChangedHandler - value );
      System.GC.KeepAlive ( this );
    }
  }

  /// <summary>
  /// Same local-copy pattern as raise_PropertyChanged, so a concurrent unsubscribe cannot cause a
  /// null invocation.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  protected virtual
  void raise_ErrorsChanged 
  (
    System.Object                                    sender, 
    System.ComponentModel.DataErrorsChangedEventArgs args
  )
  {
    var handler = this.m_ErrorsChangedHandler;
    if (handler != null)
    {
      handler ( sender, args );
    }
  }

  /// <summary>
  /// The host model reports no validation errors to this view model.
  /// </summary>
  public virtual System.Boolean HasErrors { get; }

  /// <summary>
  /// Returns the empty string, which IDataErrorInfo consumers read as no object-level error.
  /// </summary>
  System.String System.ComponentModel.IDataErrorInfo.Error
  {
    get { return System.String.Empty; }
  }

  /// <summary>
  /// Every property name, including null, yields the empty string.
  /// </summary>
  System.String System.ComponentModel.IDataErrorInfo.this [ System.String propertyName ]
  {
    get { return System.String.Empty; }
  }

  /// <summary>
  /// Returns null for any name, not an empty sequence, so callers of GetErrors have to handle a
  /// null result.
  /// </summary>
  System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors ( System.String propertyName )
  {
    return null;
  }

  /// <summary>
  /// Browsable(false) hides the raw pointer from property grids. The getter forwards to the
  /// handle's GetModel, which reads the pointer from the record.
  /// </summary>
  [System.ComponentModel.Browsable ( false )]
  public unsafe IToolpathLatheThreadShapeType* RawNativeModel
  {
    get
    {
      var result = this.m_spNativeModel.GetModel ();
      System.GC.KeepAlive ( this );
      return result;
    }
  }

  /// <summary>
  /// Adds the destroyer only once. The invocation list is searched with delegate equality (same
  /// target and same method), so registering this.DestroyDefineShapeAsProperty a second time is
  /// ignored. When the list is empty, the null test short-circuits before GetInvocationList.
  /// Registration order sets run order, and base constructors register before derived ones.
  /// </summary>
  protected
  void RegisterPropertyDestroyer 
  (
    System.Action destroyer
  )
  {
    if (( ( this.m_PropertyDestroyer == null ) || ( System.Array.LastIndexOf ( this.m_PropertyDestroyer.GetInvocationList (), destroyer ) == - 1 ) ))
    {
      this.m_PropertyDestroyer = ( this.m_PropertyDestroyer + destroyer );
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Runs the registered property destroyers once, while the native model is still held.
  /// </summary>
  private void ReleaseManagedResources ()
  {
    if (m_IsDisposed == false)
    {
      m_IsDisposed = true;
      // The multicast runs the destroyers in registration order. If one throws, the rest do not
      // run and the list is not cleared, but m_IsDisposed is already true, so they are not
      // retried.
      if (this.m_PropertyDestroyer != null)
      {
        this.m_PropertyDestroyer ();
      }
      this.m_PropertyDestroyer = null;
    }
  }

  /// <summary>
  /// Nested finally blocks make each step run even if an earlier one throws. The destroyers run
  /// first, while the model is still held, then the observer is deleted, and the model handle goes
  /// last.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        ReleaseManagedResources ();
      }
      finally
      {
        try
        {
          this.m_spModelObserver.Dispose ();
        }
        finally
        {
          try
          {
            this.m_spNativeModel.Dispose ();
          }
          finally
          {
          }
        }
      }
    }
    else
    {
      try
      {
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Public entry point. Because Dispose(bool) is virtual, the most derived override does its own
  /// steps before calling down to this base.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Wraps the name in DataErrorsChangedEventArgs with this object as sender; nothing checks
  /// whether the errors actually changed.
  /// </summary>
  public void RaiseErrorsChanged 
  (
    System.String propertyName
  )
  {
    this.raise_ErrorsChanged ( this, new System.ComponentModel.DataErrorsChangedEventArgs ( propertyName ) );
  }
}
}

public sealed partial class NativeEditableShapeHandle
  :
    System.IDisposable
{
  /// <summary>
  /// Record from NewModelRecord whose first eight bytes hold the editable shape pointer; it is null
  /// after disposal.
  /// </summary>
  unsafe NativeLayout.NativeEditableShapeRecord * pPtr;

  /// <summary>
  /// Casts the editable shape to the proxy interface and passes it to NewModelRecord, the same
  /// factory ShapeTypeModelHandle uses.
  /// </summary>
  public unsafe NativeEditableShapeHandle ( IToolpathLatheThreadShapeType.IEditableShapeType* model )
  {
    this.pPtr = (NativeLayout.NativeEditableShapeRecord*) NativeMethods.NewModelRecord ( (IObservableModelProxy*) model );
  }

  /// <summary>
  /// Deletes the editable-shape record and sets pPtr to null; both Dispose branches end here.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Same 8-byte read as ShapeTypeModelHandle.GetModel, cast to the editable-shape interface.
  /// </summary>
  public unsafe IToolpathLatheThreadShapeType.IEditableShapeType* GetEditableShape ()
  {
    var result = (IToolpathLatheThreadShapeType.IEditableShapeType*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Returns the same pointer as GetEditableShape under the operator-style special name.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public unsafe IToolpathLatheThreadShapeType.IEditableShapeType* op_MemberSelection ()
  {
    var result = (IToolpathLatheThreadShapeType.IEditableShapeType*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Hands the record to Module1.ResetEditableShape; pPtr is not changed, so this handle still
  /// deletes the record on Dispose.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetEditableShape ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the record; the false branch does it through FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the record, then suppresses finalization of this handle.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}

public sealed partial class NativeShapeModelObserver
  :
    System.IDisposable
{
  /// <summary>
  /// Observer record made by NewObserverRecord for the editable shape's proxy.
  /// </summary>
  unsafe NativeLayout.NativeShapeModelObserverRecord * pPtr;

  /// <summary>
  /// EditableViewModelBase passes in the proxy of the editable shape its NativeEditableShapeHandle
  /// holds.
  /// </summary>
  public unsafe NativeShapeModelObserver ( IObservableModelProxy* proxy )
  {
    this.pPtr = (NativeLayout.NativeShapeModelObserverRecord*) NativeMethods.NewObserverRecord ( proxy );
  }

  /// <summary>
  /// Deletes the observer record and sets pPtr to null.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Hands the record to Module1.ResetShapeModelObserver without giving up ownership of it.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetShapeModelObserver ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the record; the false branch does it through FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the record, then suppresses finalization.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}
namespace ManagedUI.Interop
{
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public partial class EditableViewModelBase
  :
    IViewModelBase,
    System.IDisposable
{
  /// <summary>
  /// Declared without initializers, so each of these static strings starts as null.
  /// </summary>
  public static System.String IsInvalidPropertyName;
  public static System.String ErrorSeverity;
  public static System.String WarningSeverity;
  public static System.String InformationSeverity;

  private System.ComponentModel.PropertyChangedEventHandler m_PropertyChangedHandler;
  private System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChangedHandler;
  /// <summary>
  /// Owns the editable-shape record; Dispose(true) releases it after the destroyers and the
  /// observer.
  /// </summary>
  protected readonly NativeEditableShapeHandle m_spNativeModel;
  protected unsafe IObservableModelProxy* m_pModelProxy;
  protected System.Boolean m_InPropertyDestroyer;
  /// <summary>
  /// Observer on m_pModelProxy; it is deleted before m_spNativeModel.
  /// </summary>
  private readonly NativeShapeModelObserver m_spModelObserver;
  private System.Boolean m_IsDisposed;
  private System.Action m_PropertyDestroyer;

  /// <summary>
  /// Takes a counted reference to the host's model and attaches an observer to its proxy;
  /// Dispose releases both.
  /// </summary>
  public unsafe EditableViewModelBase ( IToolpathLatheThreadShapeType.IEditableShapeType* pNativeModel )
  {
    // The handle is created before the observer, and Dispose(true) releases them in the reverse
    // order.
    this.m_spNativeModel = new NativeEditableShapeHandle ( pNativeModel );
    // Every host model begins with its observable proxy.
    this.m_pModelProxy = (IObservableModelProxy*) pNativeModel;
    this.m_spModelObserver = new NativeShapeModelObserver ( this.m_pModelProxy );
  }

  public virtual
  event
  System.ComponentModel.PropertyChangedEventHandler PropertyChanged
  {
    // Synchronized locks this instance, so concurrent subscribe and unsubscribe calls cannot lose
    // a handler.
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    add
    {
      this.m_PropertyChangedHandler = ( this.m_PropertyChangedHandler + value );
      System.GC.KeepAlive ( this );
    }
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    remove
    {
      this.m_PropertyChangedHandler = ( this.m_PropertyChangedHandler - value );
      System.GC.KeepAlive ( this );
    }
  }

  /// <summary>
  /// Takes a local copy of the delegate before the null test, so a concurrent remove cannot make
  /// the call hit null.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  protected virtual
  void raise_PropertyChanged 
  (
    System.Object                                  sender, 
    System.ComponentModel.PropertyChangedEventArgs args
  )
  {
    var handler = this.m_PropertyChangedHandler;
    if (handler != null)
    {
      handler ( sender, args );
    }
  }

  /// <summary>
  /// Always sends this object as the sender; the name is passed through unchecked.
  /// </summary>
  public virtual
  void RaisePropertyChanged 
  (
    System.String propertyName
  )
  {
    this.raise_PropertyChanged ( this, new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) );
  }

  /// <summary>
  /// Getter-only auto-property with no initializer, so it reads false. MarshalAs(U1) on the return
  /// value describes the bool as one byte for interop.
  /// </summary>
  public virtual System.Boolean HasErrors 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
  }

  public virtual
  event
  System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
  {
    // Same locked combine as the PropertyChanged accessors.
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    add
    {
      this.m_ErrorsChangedHandler = ( this.m_ErrorsChangedHandler + value );
      System.GC.KeepAlive ( this );
    }
    [System.Runtime.CompilerServices.MethodImpl ( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
    remove
    {
      this.m_ErrorsChangedHandler = ( this.m_ErrorsChangedHandler - value );
      System.GC.KeepAlive ( this );
    }
  }

  /// <summary>
  /// Local copy before the null test, as in raise_PropertyChanged.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  protected virtual
  void raise_ErrorsChanged 
  (
    System.Object                                    sender, 
    System.ComponentModel.DataErrorsChangedEventArgs args
  )
  {
    var handler = this.m_ErrorsChangedHandler;
    if (handler != null)
    {
      handler ( sender, args );
    }
  }

  /// <summary>
  /// Builds the event arguments for the given name and raises ErrorsChanged with this object as
  /// sender.
  /// </summary>
  public void RaiseErrorsChanged 
  (
    System.String propertyName
  )
  {
    this.raise_ErrorsChanged ( this, new System.ComponentModel.DataErrorsChangedEventArgs ( propertyName ) );
  }

  /// <summary>
  /// Getter-only auto-property with no initializer, so it reads false.
  /// </summary>
  public System.Boolean IsInvalid 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
  }

  /// <summary>
  /// The host model reports no validation errors to this view model.
  /// </summary>
  System.String System.ComponentModel.IDataErrorInfo.Error
  {
    get { return System.String.Empty; }
  }

  /// <summary>
  /// Every property name, including null, yields the empty string.
  /// </summary>
  System.String System.ComponentModel.IDataErrorInfo.this [ System.String propertyName ]
  {
    get { return System.String.Empty; }
  }

  /// <summary>
  /// Returns null for any property name, not an empty sequence.
  /// </summary>
  System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors ( System.String propertyName )
  {
    return null;
  }

  /// <summary>
  /// Hidden from property grids; it returns the editable shape pointer that the handle reads from
  /// its record.
  /// </summary>
  [System.ComponentModel.Browsable ( false )]
  public unsafe IToolpathLatheThreadShapeType.IEditableShapeType* RawNativeModel
  {
    get
    {
      var result = this.m_spNativeModel.GetEditableShape ();
      System.GC.KeepAlive ( this );
      return result;
    }
  }

  /// <summary>
  /// Skips a destroyer already in the invocation list, where equality means same target and same
  /// method. With an empty list, the null test short-circuits before GetInvocationList. Run order
  /// follows registration order, base first.
  /// </summary>
  protected
  void RegisterPropertyDestroyer 
  (
    System.Action destroyer
  )
  {
    if (( ( this.m_PropertyDestroyer == null ) || ( System.Array.LastIndexOf ( this.m_PropertyDestroyer.GetInvocationList (), destroyer ) == - 1 ) ))
    {
      this.m_PropertyDestroyer = ( this.m_PropertyDestroyer + destroyer );
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Runs the registered property destroyers once, while the native model is still held.
  /// </summary>
  private void ReleaseManagedResources ()
  {
    if (m_IsDisposed == false)
    {
      m_IsDisposed = true;
      // Destroyers run in registration order. If one throws, the later ones are skipped and not
      // retried, because m_IsDisposed is already true.
      if (this.m_PropertyDestroyer != null)
      {
        this.m_PropertyDestroyer ();
      }
      this.m_PropertyDestroyer = null;
    }
  }

  /// <summary>
  /// Each step sits in a finally, so it runs even if an earlier step threw. The order is
  /// destroyers, then the observer, then the editable-shape handle.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        ReleaseManagedResources ();
      }
      finally
      {
        try
        {
          this.m_spModelObserver.Dispose ();
        }
        finally
        {
          try
          {
            this.m_spNativeModel.Dispose ();
          }
          finally
          {
          }
        }
      }
    }
    else
    {
      try
      {
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Calls the most derived Dispose(bool) override first, then suppresses finalization.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}
}

public sealed partial class NativeValueListObserver
  :
    System.IDisposable
{
  /// <summary>
  /// Observer record whose first eight bytes hold the value-list entry pointer that
  /// op_MemberSelection returns.
  /// </summary>
  unsafe NativeLayout.NativeValueListObserverRecord * pPtr;

  /// <summary>
  /// EditableEnumValueBase creates two of these on the same model proxy, one for standard values
  /// and one for recent values.
  /// </summary>
  public unsafe NativeValueListObserver ( IObservableModelProxy* proxy )
  {
    this.pPtr = (NativeLayout.NativeValueListObserverRecord*) NativeMethods.NewObserverRecord ( proxy );
  }

  /// <summary>
  /// Deletes the observer record and sets pPtr to null.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Reads the record's first eight bytes as the entry pointer. EditableEnumValueBase calls this
  /// before reset.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public unsafe ManagedUI.Interop.NativeValueListEntry * op_MemberSelection ()
  {
    var result = (ManagedUI.Interop.NativeValueListEntry*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Hands the record to Module1.ResetValueListObserver; the record is still deleted later by
  /// Dispose.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetValueListObserver ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the record; the false branch does it through FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the record, then suppresses finalization.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}
namespace ManagedUI.Interop
{
/// <summary>
/// The debugger shows the DebuggerDisplay text without quotes because of nq, for example {Chain}.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class EditableEnumValueBase
  :
    ManagedUI.Interop.EditableViewModelBase,
    System.IDisposable
{
  /// <summary>
  /// Guards this class's own ReleaseManagedResources and is separate from the base's flag of the
  /// same name.
  /// </summary>
  private System.Boolean m_IsDisposed;
  /// <summary>
  /// Returned by EnterKeyCommand and cleared by DestroyEnterKeyCommandProperty.
  /// </summary>
  private System.Windows.Input.ICommand m_EnterKeyCommand;
  /// <summary>
  /// Returned by DeleteCommand; the constructor registers no destroyer for it.
  /// </summary>
  private System.Windows.Input.ICommand m_DeleteCommand;
  /// <summary>
  /// Backing store for the base Value. ShapeTypeEnumValue overrides both accessors, so for that
  /// type Value does not read this field.
  /// </summary>
  private BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType m_Value;
  /// <summary>
  /// Created empty by the constructor; the StandardValues setter can replace it.
  /// </summary>
  private System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> m_StandardValues;
  /// <summary>
  /// Created empty by the constructor; the RecentValues setter can replace it.
  /// </summary>
  private System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> m_RecentValues;
  /// <summary>
  /// Attached to the same proxy as the base observer. It is detached and reset in
  /// ReleaseManagedResources and deleted after base.Dispose.
  /// </summary>
  private readonly NativeValueListObserver m_spStandardValuesObserver;
  /// <summary>
  /// Attached to the same proxy as the base observer. It is detached and reset after the
  /// standard-values observer and deleted before it.
  /// </summary>
  private readonly NativeValueListObserver m_spRecentValuesObserver;

  /// <summary>
  /// Runs after the EditableViewModelBase constructor, so m_pModelProxy is already set when the two
  /// value-list observers attach to it. Registering DestroyEnterKeyCommandProperty here puts it
  /// ahead of any destroyer a subclass adds, such as ShapeTypeEnumValue's.
  /// </summary>
  protected unsafe EditableEnumValueBase ( IToolpathLatheThreadShapeType.IEditableShapeType* pNativeModel )
    : base ( pNativeModel )
  {
    this.m_spStandardValuesObserver = new NativeValueListObserver ( this.m_pModelProxy );
    this.m_spRecentValuesObserver = new NativeValueListObserver ( this.m_pModelProxy );
    this.m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> ();
    this.m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> ();
    // The enter and delete keys have no callbacks here; the host's editor answers them.
    this.RegisterPropertyDestroyer ( this.DestroyEnterKeyCommandProperty );
  }

  /// <summary>
  /// A subclass turns the native value into a ShapeType and appends it to the given collection.
  /// ShapeTypeEnumValue does this by reading the value's leading Int32.
  /// </summary>
  protected abstract unsafe
  void AddCollectionValue 
  (
    System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> collection, 
    NativeLayout.NativeShapeTypeValue*                                                                                    spValue
  );

  /// <summary>
  /// A subclass turns the native value into a ShapeType and removes a matching element from the
  /// given collection.
  /// </summary>
  protected abstract unsafe
  void RemoveCollectionValue 
  (
    System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> collection, 
    NativeLayout.NativeShapeTypeValue*                                                                                    spValue
  );

  /// <summary>
  /// Each observer's current entry is passed to Module1.DetachShapeTypeValuesObserver before that observer is reset, while
  /// the observer still holds the entry. Standard values come first, then recent values.
  /// </summary>
  private unsafe void ReleaseManagedResources ()
  {
    // Returns at once on a repeat call. The flag is only set at the end, so if a detach or reset
    // throws, the next call starts over from the standard list.
    if (m_IsDisposed)
      return;
    global::Module1.DetachShapeTypeValuesObserver ( this.m_spStandardValuesObserver.op_MemberSelection () );
    this.m_spStandardValuesObserver.reset ();
    global::Module1.DetachShapeTypeValuesObserver ( this.m_spRecentValuesObserver.op_MemberSelection () );
    this.m_spRecentValuesObserver.reset ();
    if (m_IsDisposed == false)
    {
      m_IsDisposed = true;
    }
  }

  [System.ComponentModel.DisplayName("EnterKeyCommand")]
  [System.ComponentModel.Category("EditableValue")]
  public System.Windows.Input.ICommand EnterKeyCommand 
  {
    get
    {
      return this.m_EnterKeyCommand;
    }
  }

  /// <summary>
  /// Clears the field and raises PropertyChanged before disposing, so bindings drop the command
  /// first. The old command is disposed only if it implements IDisposable, and a null field only
  /// triggers the notification.
  /// </summary>
  private void DestroyEnterKeyCommandProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_EnterKeyCommand;
    m_EnterKeyCommand = null;
    RaisePropertyChanged ( "EnterKeyCommand" );
    var disposable = oldValue as System.IDisposable;
    if (disposable != null)
    {
      disposable.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Read-only exposure of m_DeleteCommand; disposal leaves this field as it is.
  /// </summary>
  [System.ComponentModel.DisplayName("DeleteCommand")]
  [System.ComponentModel.Category("EditableValue")]
  public System.Windows.Input.ICommand DeleteCommand 
  {
    get
    {
      return this.m_DeleteCommand;
    }
  }

  /// <summary>
  /// Virtual so that ShapeTypeEnumValue can replace both accessors with its own storage.
  /// DebuggerDisplay reads Value through this virtual member.
  /// </summary>
  [System.ComponentModel.Category("EditableValue")]
  public virtual BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType Value 
  {
    get
    {
      return this.m_Value;
    }
    set
    {
      this.m_Value = value;
    }
  }

  /// <summary>
  /// Plain auto-properties; MarshalAs(U1) on the getter return and setter parameter describes the
  /// bool as a single byte for native interop. The flags below follow the same pattern.
  /// </summary>
  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean IsEnabled 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean IsReadOnly 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean IsHardLocked 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean IsSoftLocked 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean HasSyntaxError 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean HasValue 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  /// <summary>
  /// The setter swaps the reference outright, and no items are copied from the old collection.
  /// </summary>
  [System.ComponentModel.Category("EditableValue")]
  public System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> StandardValues 
  {
    get
    {
      return this.m_StandardValues;
    }
    set
    {
      this.m_StandardValues = value;
    }
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean UseRecentValues 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  [System.ComponentModel.Category("EditableValue")]
  public System.Boolean CanRemoveRecentValues 
  {
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    get;
    [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    set;
  }

  /// <summary>
  /// The setter swaps the reference outright, like StandardValues.
  /// </summary>
  [System.ComponentModel.Category("EditableValue")]
  public System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> RecentValues 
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

  /// <summary>
  /// Wraps the enum name of the virtual Value in braces. For example, Chain gives {Chain}, and an
  /// undefined number such as 5 gives {5}.
  /// </summary>
  protected virtual System.String DebuggerDisplay
  {
    get
    {
      var result = "{" + Value.ToString () + "}";
      System.GC.KeepAlive ( this );
      return result;
    }
  }

  /// <summary>
  /// On disposing, both value-list observers are detached and reset first. Then base.Dispose(true)
  /// runs the destroyers and releases the base observer and model handle. Finally the recent-values
  /// record is deleted, then the standard-values record. Each step sits in a finally, so a throw
  /// does not stop the later steps; on finalization only base.Dispose(false) runs.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected override
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        ReleaseManagedResources ();
      }
      finally
      {
        try
        {
          base.Dispose ( true );
        }
        finally
        {
          try
          {
            this.m_spRecentValuesObserver.Dispose ();
          }
          finally
          {
            try
            {
              this.m_spStandardValuesObserver.Dispose ();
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
      try
      {
      }
      finally
      {
        base.Dispose ( false );
      }
    }
  }
}

public partial class ShapeTypeEnumValue
  :
    ManagedUI.Interop.EditableEnumValueBase
{
  /// <summary>
  /// Local disposal flag; it does not block the base chain on a repeat call.
  /// </summary>
  private System.Boolean m_IsDisposed;
  /// <summary>
  /// RelayCommand created in the constructor and cleared by DestroyAssignValueCommandProperty.
  /// </summary>
  private System.Windows.Input.ICommand m_AssignValueCommand;

  /// <summary>
  /// Base constructors run first, so this destroyer follows DestroyEnterKeyCommandProperty in the
  /// list. The command passes its string parameter to OnAssignValueCommand.
  /// </summary>
  public unsafe ShapeTypeEnumValue ( IToolpathLatheThreadShapeType.IEditableShapeType* pNativeModel )
    : base ( pNativeModel )
  {
    this.m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<System.String> ( this.OnAssignValueCommand );
    this.RegisterPropertyDestroyer ( this.DestroyAssignValueCommandProperty );
  }

  /// <summary>
  /// The native value holds the enum's number.
  /// </summary>
  protected override unsafe void AddCollectionValue ( System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> collection, NativeLayout.NativeShapeTypeValue* spValue )
  {
    // Reinterprets the start of the native value as a 32-bit ShapeType. For example, a stored 1
    // adds Chain, and adding the same value twice leaves two entries.
    collection.Add ( *(BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType*) spValue );
  }

  protected override unsafe void RemoveCollectionValue ( System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType> collection, NativeLayout.NativeShapeTypeValue* spValue )
  {
    // Remove takes out only the first equal element; a value that is not in the collection leaves
    // it unchanged.
    collection.Remove ( *(BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType*) spValue );
  }

  /// <summary>
  /// Browsable(false) keeps the command out of property grids.
  /// </summary>
  [System.ComponentModel.DisplayName("AssignValueCommand")]
  [System.ComponentModel.Browsable ( false )]
  public System.Windows.Input.ICommand AssignValueCommand 
  {
    get
    {
      return this.m_AssignValueCommand;
    }
  }

  /// <summary>
  /// Same clear, notify and dispose steps as the enter-key destroyer; the command is disposed only
  /// if it implements IDisposable.
  /// </summary>
  private void DestroyAssignValueCommandProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_AssignValueCommand;
    m_AssignValueCommand = null;
    RaisePropertyChanged ( "AssignValueCommand" );
    var disposable = oldValue as System.IDisposable;
    if (disposable != null)
    {
      disposable.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Auto-property with its own backing store, which bypasses m_Value in the base. Both
  /// OnAssignValueCommand and DebuggerDisplay go through it.
  /// </summary>
  public override BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType Value 
  {
    get;
    set;
  }

  /// <summary>
  /// Enum.Parse accepts a member name or a number string and is case-sensitive. Chain and 1 both
  /// give Chain, and 5 gives the undefined value 5. The lowercase chain or an unknown name throws
  /// ArgumentException, and null throws ArgumentNullException.
  /// </summary>
  private void OnAssignValueCommand 
  (
    System.String value
  )
  {
    Value = (BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType) System.Enum.Parse ( typeof ( BriraTro.ViewModels.ToolpathLatheThreadShapeTypeViewModel.ShapeType ), value );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Sets the local flag, then always continues to EditableEnumValueBase.Dispose through the
  /// finally.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected override
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        if (m_IsDisposed == false)
        {
          m_IsDisposed = true;
        }
      }
      finally
      {
        base.Dispose ( true );
      }
    }
    else
    {
      try
      {
      }
      finally
      {
        base.Dispose ( false );
      }
    }
  }
}
}
namespace BriraTro.ViewModels
{
/// <summary>
/// View model over the native thread shape-type model. It owns the DefineShapeAs child and an
/// enumerate-command slot, and both are torn down through the base destroyer list.
/// </summary>
public class ToolpathLatheThreadShapeTypeViewModel
  :
    ManagedUI.Interop.ViewModelBase2
{
  private System.Boolean m_IsDisposed;
  /// <summary>
  /// Returned by EnumDefineShapeAsCommand and cleared by its destroyer.
  /// </summary>
  private System.Windows.Input.ICommand m_EnumDefineShapeAsCommand;
  /// <summary>
  /// Child view model owned by this object and disposed by DestroyDefineShapeAsProperty.
  /// </summary>
  private ToolpathLatheThreadShapeTypeViewModel.EditableShapeTypeViewModel m_DefineShapeAs;

  /// <summary>
  /// The base takes the shape-type model first. The child then wraps pNativeModel-&gt;DefineShapeAs
  /// with its own handle and observers. DefineShapeAs is registered before the command, so it is
  /// torn down first.
  /// </summary>
  public unsafe ToolpathLatheThreadShapeTypeViewModel ( IToolpathLatheThreadShapeType* pNativeModel )
    : base ( pNativeModel )
  {
    this.m_DefineShapeAs = new ToolpathLatheThreadShapeTypeViewModel.EditableShapeTypeViewModel ( pNativeModel->DefineShapeAs );
    this.RegisterPropertyDestroyer ( this.DestroyDefineShapeAsProperty );
    // The enumerate command has no callback here; the host answers it.
    this.RegisterPropertyDestroyer ( this.DestroyEnumDefineShapeAsCommandProperty );
  }

  [System.ComponentModel.DisplayName("EnumDefineShapeAsCommand")]
  public System.Windows.Input.ICommand EnumDefineShapeAsCommand 
  {
    get
    {
      return this.m_EnumDefineShapeAsCommand;
    }
  }

  /// <summary>
  /// Clears the field and notifies before disposing the old command, which is disposed only if it
  /// implements IDisposable.
  /// </summary>
  private void DestroyEnumDefineShapeAsCommandProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_EnumDefineShapeAsCommand;
    m_EnumDefineShapeAsCommand = null;
    RaisePropertyChanged ( "EnumDefineShapeAsCommand" );
    var disposable = oldValue as System.IDisposable;
    if (disposable != null)
    {
      disposable.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Null once DestroyDefineShapeAsProperty has run.
  /// </summary>
  public ToolpathLatheThreadShapeTypeViewModel.EditableShapeTypeViewModel DefineShapeAs => m_DefineShapeAs;

  /// <summary>
  /// Clears and notifies before disposing the child. The child's Dispose detaches its value-list
  /// observers and deletes its editable-shape record, and all of this happens before the base
  /// releases this object's observer and model handle.
  /// </summary>
  private void DestroyDefineShapeAsProperty ()
  {
    m_InPropertyDestroyer = true;
    var oldValue = m_DefineShapeAs;
    m_DefineShapeAs = null;
    RaisePropertyChanged ( "DefineShapeAs" );
    if (oldValue != null)
    {
      oldValue.Dispose ();
    }
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Sets the local flag, then passes to ViewModelBase2.Dispose, which runs the destroyers and
  /// releases the native records.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected override
  void Dispose 
  (
    System.Boolean disposing
  )
  {
    if (disposing)
    {
      try
      {
        if (m_IsDisposed == false)
        {
          m_IsDisposed = true;
        }
      }
      finally
      {
        base.Dispose ( true );
      }
    }
    else
    {
      try
      {
      }
      finally
      {
        base.Dispose ( false );
      }
    }
  }

  /// <summary>
  /// Concrete ShapeTypeEnumValue used for DefineShapeAs; it adds only its own disposal flag.
  /// </summary>
  public class EditableShapeTypeViewModel
    :
      ManagedUI.Interop.ShapeTypeEnumValue
  {
    private System.Boolean m_IsDisposed;

    public unsafe EditableShapeTypeViewModel ( IToolpathLatheThreadShapeType.IEditableShapeType* pNativeModel )
      : base ( pNativeModel )
    {
    }

    /// <summary>
    /// Sets the local flag, then always continues to ShapeTypeEnumValue.Dispose through the
    /// finally.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override
    void Dispose 
    (
      System.Boolean disposing
    )
    {
      if (disposing)
      {
        try
        {
          if (m_IsDisposed == false)
          {
            m_IsDisposed = true;
          }
        }
        finally
        {
          base.Dispose ( true );
        }
      }
      else
      {
        try
        {
        }
        finally
        {
          base.Dispose ( false );
        }
      }
    }
  }

  /// <summary>
  /// Int32-backed, so its values match the four-byte reads in ShapeTypeEnumValue.
  /// default(ShapeType) is Parametric, so an unset Value reads Parametric.
  /// </summary>
  public enum ShapeType : System.Int32
  {
    Parametric = 0,
    Chain = 1,
  }
}
}

public sealed partial class NativeOrientationHandle
  :
    System.IDisposable
{
  /// <summary>
  /// Record from NewModelRecord whose first eight bytes hold the thread orientation model pointer.
  /// </summary>
  unsafe NativeLayout.NativeOrientation * pPtr;

  /// <summary>
  /// Casts the orientation model to the proxy interface for NewModelRecord, the same factory the
  /// other model handles use.
  /// </summary>
  public unsafe NativeOrientationHandle ( IToolpathLatheThreadOrientation* model )
  {
    this.pPtr = (NativeLayout.NativeOrientation*) NativeMethods.NewModelRecord ( (IObservableModelProxy*) model );
  }

  /// <summary>
  /// Deletes the orientation record and sets pPtr to null; both Dispose branches end here.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Reads the record's first eight bytes as the orientation pointer, and KeepAlive holds the
  /// handle until the read is done.
  /// </summary>
  public unsafe IToolpathLatheThreadOrientation* GetOrientation ()
  {
    var result = (IToolpathLatheThreadOrientation*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Returns the same pointer as GetOrientation under the operator-style special name.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public unsafe IToolpathLatheThreadOrientation* op_MemberSelection ()
  {
    var result = (IToolpathLatheThreadOrientation*) *(System.Int64*)( this.pPtr );
    System.GC.KeepAlive ( this );
    return result;
  }

  /// <summary>
  /// Hands the record to Module1.ResetOrientation; pPtr is unchanged and is still deleted on
  /// Dispose.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetOrientation ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the record; the false branch does it through FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the record, then suppresses finalization.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}

public sealed partial class NativeOrientationObserver
  :
    System.IDisposable
{
  /// <summary>
  /// Observer record made by NewObserverRecord for an orientation model's proxy.
  /// </summary>
  unsafe NativeLayout.NativeOrientationObserverRecord * pPtr;

  /// <summary>
  /// Attaches a new observer record to the given proxy.
  /// </summary>
  public unsafe NativeOrientationObserver ( IObservableModelProxy* proxy )
  {
    this.pPtr = (NativeLayout.NativeOrientationObserverRecord*) NativeMethods.NewObserverRecord ( proxy );
  }

  /// <summary>
  /// Deletes the observer record and sets pPtr to null.
  /// </summary>
  private unsafe void DeleteNativePointer () { NativeMethods.DeleteRecord ( this.pPtr ); this.pPtr = null; }
  private void FinalizeNativePointer () { this.DeleteNativePointer (); }

  /// <summary>
  /// Hands the record to Module1.ResetOrientationObserver without giving up ownership of it.
  /// </summary>
  public unsafe void reset ()
  {
    global::Module1.ResetOrientationObserver ( this.pPtr );
    System.GC.KeepAlive ( this );
  }

  /// <summary>
  /// Both branches delete the record; the false branch does it through FinalizeNativePointer.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose ( System.Boolean disposing )
  {
    if (disposing)
    {
      DeleteNativePointer ();
    }
    else
    {
      try
      {
        FinalizeNativePointer ();
      }
      finally
      {
      }
    }
  }
  /// <summary>
  /// Deletes the observer record, then suppresses finalization.
  /// </summary>
  public void Dispose ()
  {
    this.Dispose ( true );
    System.GC.SuppressFinalize ( this );
    System.GC.KeepAlive ( this );
  }
}
