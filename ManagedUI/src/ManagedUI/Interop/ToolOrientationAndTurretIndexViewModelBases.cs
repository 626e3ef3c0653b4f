/*
 * Wraps host-side native lathe models (tool orientation, turret index and editable turret index)
 * in managed view models for UI binding. Each model kind has two sealed handles. One owns a record
 * made by NativeMethods.NewModelRecord from the model pointer and reads the model back out of it.
 * The other owns a record made by NewObserverRecord on the model's proxy. Both free their record
 * with NativeMethods.DeleteRecord on Dispose. Each view-model base builds the model handle, then
 * the observer handle, raises PropertyChanged and ErrorsChanged, and on Dispose runs its
 * registered property destroyers before disposing the observer and then the model handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ManagedUI.Interop;
using NativeLayout;

public sealed partial class ToolOrientationNativeHandle : IDisposable
{
	/// <summary>
	/// Holds the record from NewModelRecord; GetNativeModel and op_MemberSelection read its first
	/// pointer-sized slot as the model pointer, so that slot must hold the model.
	/// </summary>
	private unsafe ToolOrientationNativeRecord* pPtr;

	public unsafe ToolOrientationNativeHandle(IToolpathLatheToolOrientationOnMachine* model)
	{
		// The model pointer is passed as a proxy pointer, relying on the proxy sitting at the
		// model's start address.
		pPtr = (ToolOrientationNativeRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	/// <summary>
	/// Setting pPtr to null after DeleteRecord leaves no freed address in the field.
	/// </summary>
	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	/// <summary>
	/// Dispose(false) routes here, so both Dispose paths release the record in the same way.
	/// </summary>
	private void OnFinalize() { OnDispose(); }

	public unsafe IToolpathLatheToolOrientationOnMachine* GetNativeModel()
	{
		// GC.KeepAlive below keeps this handle reachable until the pointer has been read from the
		// record.
		IToolpathLatheToolOrientationOnMachine* result = *(IToolpathLatheToolOrientationOnMachine**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Returns the same pointer as GetNativeModel, read the same way.
	/// </summary>
	public unsafe IToolpathLatheToolOrientationOnMachine* op_MemberSelection()
	{
		IToolpathLatheToolOrientationOnMachine* result = *(IToolpathLatheToolOrientationOnMachine**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// pPtr itself is left unchanged, so Dispose still passes this same record to DeleteRecord.
		NativeModule.ResetToolOrientationPointer(pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Both branches release the record; the flag only picks which private helper does it.
	/// </summary>
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
public sealed partial class ToolOrientationObserverHandle : IDisposable
{
	/// <summary>
	/// The record from NewObserverRecord is never read here; it is only passed to the reset call or
	/// deleted.
	/// </summary>
	private unsafe ToolOrientationObserverRecord* pPtr;

	public unsafe ToolOrientationObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (ToolOrientationObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe void reset()
	{
		// As with the model handle, pPtr stays set and is still deleted by Dispose.
		NativeModule.ResetToolOrientationObserverPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class ToolOrientationViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		/// <summary>
		/// Backing delegate for the custom event, so raise_PropertyChanged can invoke it directly.
		/// </summary>
		private PropertyChangedEventHandler m_PropertyChanged;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

		/// <summary>
		/// Created first in the constructor and disposed last, so the model record outlives the
		/// observer record and the destroyers.
		/// </summary>
		protected readonly ToolOrientationNativeHandle m_spNativeModel;

		/// <summary>
		/// A copy of the constructor argument; this class never releases it, and it is not the
		/// pointer RawNativeModel returns.
		/// </summary>
		protected unsafe IObservableModelProxy* m_pModelProxy;

		/// <summary>
		/// Derived destroyers set this to true; nothing in this class sets it back to false.
		/// </summary>
		protected bool m_InPropertyDestroyer;

		private readonly ToolOrientationObserverHandle m_spModelObserver;

		/// <summary>
		/// Makes OnDispose run the destroyers at most once, even if Dispose is called again.
		/// </summary>
		private bool m_IsDisposed;

		/// <summary>
		/// Multicast delegate built by RegisterPropertyDestroyer; it runs in registration order.
		/// </summary>
		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe ToolOrientationViewModelBase(IToolpathLatheToolOrientationOnMachine* pNativeModel)
		{
			// Order matters: model handle first, observer second, and Dispose releases them in the
			// reverse order.
			m_spNativeModel = new ToolOrientationNativeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new ToolOrientationObserverHandle(m_pModelProxy);
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void OnDispose()
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				m_PropertyDestroyer?.Invoke();
				// Clearing the list lets the destroyers' targets go and leaves nothing to run a
				// second time.
				m_PropertyDestroyer = null;
			}
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so concurrent adds and removes cannot lose a
			// handler between Combine and the store.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copying to a local first means a remove on another thread cannot turn the delegate
			// null between the check and Invoke.
			PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChanged;
			propertyChangedEventHandler?.Invoke(sender, e);
		}

		/// <summary>
		/// For example, RaisePropertyChanged("Angle") invokes every handler with this view model as
		/// sender and "Angle" as the name.
		/// </summary>
		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChanged;
			eventHandler?.Invoke(sender, e);
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors { get; }

		/// <summary>
		/// Binding treats an empty string as no error; the indexer below returns the same for every
		/// property name.
		/// </summary>
		string IDataErrorInfo.Error => string.Empty;

		string IDataErrorInfo.this[string propertyName] => string.Empty;

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Returns null rather than an empty sequence for every property name.
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheToolOrientationOnMachine* RawNativeModel
		{
			get
			{
				// The pointer is read from the handle's record, not from m_pModelProxy.
				IToolpathLatheToolOrientationOnMachine* result = m_spNativeModel.GetNativeModel();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Array.LastIndexOf compares with Equals, and delegates are equal when their target
			// and method match. So registering DestroyAngleProperty twice on the same instance
			// still leaves a single entry.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The nested finally blocks dispose the observer and then the model handle even if
				// a destroyer throws. Destroyers therefore run while both records still exist.
				try
				{
					OnDispose();
				}
				finally
				{
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						m_spNativeModel.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// Dispose(true) already released everything, so finalization is suppressed.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			// The event carries the given name; handlers receive this view model as sender.
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}
	}
}
namespace BriraTro.ViewModels
{
	public partial class ToolpathLatheToolOrientationOnMachineViewModel : ToolOrientationViewModelBase
	{
		/// <summary>
		/// Values default to Zero = 0, OneEighty = 1 and Other = 2. Enum.Parse in the command
		/// handler accepts these names or their numbers as strings.
		/// </summary>
		public enum OrientationAngle
		{
			Zero,
			OneEighty,
			Other
		}

		/// <summary>
		/// Separate from the base's private flag of the same name; the base flag still guards the
		/// destroyers.
		/// </summary>
		private bool m_IsDisposed;

		private System.Windows.Input.ICommand m_EnumOrientToolByCommand;

		private EditableDoubleViewModel m_Angle;

		private OrientationAngle m_OrientToolBy;

		public unsafe ToolpathLatheToolOrientationOnMachineViewModel(IToolpathLatheToolOrientationOnMachine* pNativeModel) : base(pNativeModel)
		{
			// Created before the destroyers are registered. The command is created after, which
			// works because the destroyers read the fields only when they run.
			m_Angle = new EditableDoubleViewModel();
			// Registration order is the run order: the command destroyer runs before the angle
			// destroyer during base OnDispose.
			RegisterPropertyDestroyer(DestroyEnumOrientToolByCommandProperty);
			RegisterPropertyDestroyer(DestroyAngleProperty);
			m_EnumOrientToolByCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnEnumOrientToolByCommand);
		}

		private void OnDispose()
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
			}
		}

		private void OnFinalize()
		{
		}

		[DisplayName("EnumOrientToolByCommand")]
		public System.Windows.Input.ICommand EnumOrientToolByCommand => m_EnumOrientToolByCommand;

		public EditableDoubleViewModel Angle => m_Angle;

		public OrientationAngle OrientToolBy
		{
			get => m_OrientToolBy;
			// Only the command sets this. An unchanged value raises nothing, so sending "Zero"
			// while already Zero is silent.
			private set
			{
				if (m_OrientToolBy != value)
				{
					m_OrientToolBy = value;
					RaisePropertyChanged("OrientToolBy");
				}
			}
		}

		private void DestroyEnumOrientToolByCommandProperty()
		{
			m_InPropertyDestroyer = true;
			System.Windows.Input.ICommand command = m_EnumOrientToolByCommand;
			// The field is nulled and the change raised before disposal, so bindings see null
			// rather than a disposed command.
			m_EnumOrientToolByCommand = null;
			RaisePropertyChanged("EnumOrientToolByCommand");
			// The command is disposed only if it implements IDisposable; otherwise it is just
			// dropped.
			IDisposable disposable = command as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyAngleProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel editableDoubleViewModel = m_Angle;
			// Same order as the command destroyer: clear, notify, then dispose the old value if
			// there was one.
			m_Angle = null;
			RaisePropertyChanged("Angle");
			if (editableDoubleViewModel != null)
			{
				((IDisposable)editableDoubleViewModel).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void OnEnumOrientToolByCommand(string value)
		{
			// Enum.Parse is case-sensitive here. "Other" or "2" give Other, a name like "Ninety"
			// throws ArgumentException, and a null parameter throws ArgumentNullException.
			OrientToolBy = (OrientationAngle)Enum.Parse(typeof(OrientationAngle), value);
			GC.KeepAlive(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
					// The return still runs the finally, so base.Dispose(true) always follows the
					// flag being set.
					return;
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			// With disposing false only the base is called, and the base's Dispose does nothing
			// for false.
			base.Dispose(disposing: false);
		}
	}
}
public sealed partial class TurretIndexNativeHandle : IDisposable
{
	/// <summary>
	/// Same layout rule as the tool-orientation handle: the record's first slot is read as the
	/// turret model pointer.
	/// </summary>
	private unsafe TurretIndexNativeRecord* pPtr;

	public unsafe TurretIndexNativeHandle(IToolpathLatheTurretIndexPosition* model)
	{
		// The turret model pointer is passed as a proxy pointer, as in the tool-orientation
		// handle.
		pPtr = (TurretIndexNativeRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe IToolpathLatheTurretIndexPosition* GetNativeModel()
	{
		// GC.KeepAlive keeps the handle reachable until the read from its record completes.
		IToolpathLatheTurretIndexPosition* result = *(IToolpathLatheTurretIndexPosition**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe IToolpathLatheTurretIndexPosition* op_MemberSelection()
	{
		IToolpathLatheTurretIndexPosition* result = *(IToolpathLatheTurretIndexPosition**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// pPtr is not changed, so Dispose still deletes this record.
		NativeModule.ResetTurretIndexPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
public sealed partial class TurretIndexObserverHandle : IDisposable
{
	/// <summary>
	/// Observer record for a turret proxy; it is only reset or deleted, never read.
	/// </summary>
	private unsafe TurretIndexObserverRecord* pPtr;

	public unsafe TurretIndexObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (TurretIndexObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe void reset()
	{
		NativeModule.ResetTurretIndexObserverPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class TurretIndexViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChanged;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

		protected readonly TurretIndexNativeHandle m_spNativeModel;

		protected unsafe IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		private readonly TurretIndexObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe TurretIndexViewModelBase(IToolpathLatheTurretIndexPosition* pNativeModel)
		{
			// Model handle first, observer second; Dispose reverses the order.
			m_spNativeModel = new TurretIndexNativeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new TurretIndexObserverHandle(m_pModelProxy);
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void OnDispose()
		{
			// The destroyers run once and before the handles are disposed, as in the
			// tool-orientation base.
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				m_PropertyDestroyer?.Invoke();
				m_PropertyDestroyer = null;
			}
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// The locked add keeps concurrent subscriptions from overwriting each other.
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChanged;
			propertyChangedEventHandler?.Invoke(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChanged;
			eventHandler?.Invoke(sender, e);
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors { get; }

		string IDataErrorInfo.Error => string.Empty;

		string IDataErrorInfo.this[string propertyName] => string.Empty;

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Null for every property name, matching the empty IDataErrorInfo answers above.
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheTurretIndexPosition* RawNativeModel
		{
			get
			{
				// Read from the handle's record rather than from m_pModelProxy.
				IToolpathLatheTurretIndexPosition* result = m_spNativeModel.GetNativeModel();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Equal delegates (same target and method) are added only once.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// If a destroyer throws, the finally blocks still release the observer and
					// then the model record.
					OnDispose();
				}
				finally
				{
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						m_spNativeModel.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}
	}
}
public sealed partial class EditableTurretIndexNativeHandle : IDisposable
{
	/// <summary>
	/// Holds the record for the editable turret value; its first slot is read back as that value's
	/// pointer.
	/// </summary>
	private unsafe EditableTurretIndexNativeRecord* pPtr;

	public unsafe EditableTurretIndexNativeHandle(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* model)
	{
		// The editable value's pointer is passed as a proxy pointer to build the record.
		pPtr = (EditableTurretIndexNativeRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* GetNativeModel()
	{
		IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* result = *(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* op_MemberSelection()
	{
		IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* result = *(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// The record stays in pPtr and is still deleted on Dispose.
		NativeModule.ResetEditableTurretIndexPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
public sealed partial class EditableTurretIndexObserverHandle : IDisposable
{
	/// <summary>
	/// Observer record for the editable value's proxy; never read, only reset or deleted.
	/// </summary>
	private unsafe EditableTurretIndexObserverRecord* pPtr;

	public unsafe EditableTurretIndexObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (EditableTurretIndexObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe void reset()
	{
		NativeModule.ResetEditableTurretIndexObserverPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class EditableTurretIndexViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChanged;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

		protected readonly EditableTurretIndexNativeHandle m_spNativeModel;

		protected unsafe IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		private readonly EditableTurretIndexObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's editable value and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe EditableTurretIndexViewModelBase(IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* pNativeModel)
		{
			// Same construction order as the other bases: model handle, then observer on the same
			// address.
			m_spNativeModel = new EditableTurretIndexNativeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new EditableTurretIndexObserverHandle(m_pModelProxy);
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void OnDispose()
		{
			// The flag stops a second Dispose from running the destroyers again.
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				m_PropertyDestroyer?.Invoke();
				m_PropertyDestroyer = null;
			}
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChanged;
			propertyChangedEventHandler?.Invoke(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// A get-only auto property that the constructor above does not assign, so it reads false.
		/// </summary>
		public virtual bool HasErrors { get; }

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChanged;
			eventHandler?.Invoke(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Also get-only and unassigned by the constructor above, so it reads false.
		/// </summary>
		public bool IsInvalid { get; }

		string IDataErrorInfo.Error => string.Empty;

		string IDataErrorInfo.this[string propertyName] => string.Empty;

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* RawNativeModel
		{
			get
			{
				// Comes from the handle's record, not from m_pModelProxy.
				IToolpathLatheTurretIndexPosition.IEditableTurretIndexPosition* result = m_spNativeModel.GetNativeModel();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// A destroyer already present by target and method is not added again.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Destroyers first, then the observer record, then the model record, each
					// reached even if an earlier step throws.
					OnDispose();
				}
				finally
				{
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						m_spNativeModel.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
public sealed partial class InteropModelNativeHandle : IDisposable
{
	/// <summary>
	/// Unlike the other model handles, this record is made by NewObserverRecord from a proxy, yet
	/// op_MemberSelection reads its first slot as an InteropModel pointer.
	/// </summary>
	private unsafe InteropModelNativeRecord* pPtr;

	public unsafe InteropModelNativeHandle(IObservableModelProxy* proxy)
	{
		pPtr = (InteropModelNativeRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void OnFinalize() { OnDispose(); }

	public unsafe InteropModel* op_MemberSelection()
	{
		// GC.KeepAlive below keeps the handle reachable until this read completes.
		InteropModel* result = *(InteropModel**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// pPtr is left set, so Dispose still passes the record to DeleteRecord.
		NativeModule.ResetInteropModelPointer(pPtr);
		GC.KeepAlive(this);
	}

	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The disposing path releases the record directly; the other path reaches the same
			// release through OnFinalize.
			OnDispose();
			return;
		}
		OnFinalize();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
