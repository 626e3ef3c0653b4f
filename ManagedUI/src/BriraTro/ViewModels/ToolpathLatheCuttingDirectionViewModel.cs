/*
 * Wraps host-side lathe toolpath models in bindable view models. The view model bases each hold a
 * native model record and an observer record created through NativeMethods, expose PropertyChanged
 * and ErrorsChanged, and offer commands that set enum-typed properties from string names. Each
 * sealed handle class owns one native record pointer: GetNativeModel and op_MemberSelection read
 * the pointer stored at the start of the record, reset calls a native release, and Dispose deletes
 * the record. Construction creates the model handle before the observer on the same proxy, and
 * Dispose runs property destroyers first, then the observer, then the model handle.
 * EditableFeedRateValueBase also detaches and frees two collection observers around that base
 * teardown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Input;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
	public partial class ToolpathLatheCuttingDirectionViewModel : ToolpathLatheViewModelBase
	{
		/// <summary>
		/// Parsed from a command string by OnEnumCompensateInsertByCommand. The accepted strings
		/// are the member names Automatic and Manual (case-sensitive) and their numbers 0 and 1.
		/// </summary>
		public enum OrientationMethod
		{
			Automatic,
			
			Manual
		}

		public enum OrientationQuadrant
		{
			Quadrant1,
			
			Quadrant2,
			
			/// <summary>
			/// Declared before Quadrant3 but numbered 3, above Quadrant3's 2, so by value the order
			/// is Quadrant1 (0), Quadrant2 (1), Quadrant3 (2), Quadrant4 (3). Casting the number 3
			/// gives Quadrant4.
			/// </summary>
			Quadrant4 = 3,
			
			Quadrant3 = 2
		}

		/// <summary>
		/// Private to this class and set by its Dispose. Each class in the hierarchy keeps its own
		/// flag of this name.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_EnumCompensateInsertByCommand;

		private IEnumerable<OrientationQuadrant> m_OrientationQuadrants;

		/// <summary>
		/// Starts as Automatic, the enum's zero value, until the command assigns another member.
		/// </summary>
		private OrientationMethod m_CompensateInsertBy;

		public unsafe ToolpathLatheCuttingDirectionViewModel(IToolpathLatheCuttingDirection* pNativeModel) : base(pNativeModel)
		{
			// The quadrants in the order of their numbers, as Enum.GetValues gives them.
			OrientationQuadrants = (OrientationQuadrant[])Enum.GetValues(typeof(OrientationQuadrant));
			// Takes a string parameter and passes no can-execute predicate; the handler parses the
			// string into CompensateInsertBy.
			m_EnumCompensateInsertByCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnEnumCompensateInsertByCommand);
			// Lets the base teardown clear and dispose this command. Registering the same method
			// of the same instance again adds nothing.
			RegisterPropertyDestroyer(DestroyEnumCompensateInsertByCommandProperty);
		}

		[DisplayName("EnumCompensateInsertByCommand")]
		public ICommand EnumCompensateInsertByCommand => m_EnumCompensateInsertByCommand;

		public IEnumerable<OrientationQuadrant> OrientationQuadrants
		{
			get
			{
				return m_OrientationQuadrants;
			}
			private set
			{
				// Compares by reference, so assigning the same array again raises no notification.
				if (m_OrientationQuadrants != value)
				{
					m_OrientationQuadrants = value;
					RaisePropertyChanged("OrientationQuadrants");
				}
			}
		}

		/// <summary>
		/// How the insert orientation is picked; EnumCompensateInsertByCommand sets it by name.
		/// </summary>
		public OrientationMethod CompensateInsertBy
		{
			get
			{
				return m_CompensateInsertBy;
			}
			private set
			{
				// Notifies only on a real change: setting Manual while already Manual raises
				// nothing.
				if (m_CompensateInsertBy != value)
				{
					m_CompensateInsertBy = value;
					RaisePropertyChanged("CompensateInsertBy");
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in base.Dispose with the matching flag. The finally makes the base
			// run even if the local step throws.
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing: false);
				}
			}
		}

		private void DestroyEnumCompensateInsertByCommandProperty()
		{
			// Sets the protected base flag before the command is cleared.
			m_InPropertyDestroyer = true;
			// The field is nulled before the notification, so a listener re-reading
			// EnumCompensateInsertByCommand gets null. The old command is disposed only
			// afterwards, and only if it implements IDisposable.
			ICommand enumCompensateInsertByCommand = m_EnumCompensateInsertByCommand;
			m_EnumCompensateInsertByCommand = null;
			RaisePropertyChanged("EnumCompensateInsertByCommand");
			if (enumCompensateInsertByCommand is IDisposable)
			{
				((IDisposable)enumCompensateInsertByCommand).Dispose();
			}
			// Keeps this instance reachable until the method has finished, as the other methods
			// here that touch native state also do.
			GC.KeepAlive(this);
		}

		private void OnEnumCompensateInsertByCommand(string value)
		{
			// Case-sensitive: "Manual" gives Manual, "manual" throws ArgumentException and null
			// throws ArgumentNullException. A numeric string such as "1" also gives Manual, while
			// "7" yields the undefined value 7 without error.
			CompensateInsertBy = (OrientationMethod)Enum.Parse(typeof(OrientationMethod), value);
			GC.KeepAlive(this);
		}
	}
}

public sealed partial class LatheFeedsNativeHandle : IDisposable
{
	/// <summary>
	/// Record allocated by NativeMethods.NewModelRecord; its first slot is read back as the model
	/// pointer.
	/// </summary>
	private unsafe NativeLayout.NativeLatheFeedsModel* pPtr;

	public unsafe LatheFeedsNativeHandle(IToolpathLatheFeedsAndSpeeds* model)
	{
		// The record is created from the model seen through its proxy interface. The typed model
		// pointer is recovered later from the record's first slot.
		pPtr = (NativeLayout.NativeLatheFeedsModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	/// <summary>
	/// Deletes the record and nulls the pointer. After this, GetNativeModel, op_MemberSelection and
	/// reset must not be called, since they use pPtr.
	/// </summary>
	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	/// <summary>
	/// The finalizing path does the same work as an explicit destroy.
	/// </summary>
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe IToolpathLatheFeedsAndSpeeds* GetNativeModel()
	{
		// Dereferences the record's first slot, which holds the model pointer; requires a live
		// record.
		IToolpathLatheFeedsAndSpeeds* result = *(IToolpathLatheFeedsAndSpeeds**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheFeedsAndSpeeds* op_MemberSelection()
	{
		IToolpathLatheFeedsAndSpeeds* result = *(IToolpathLatheFeedsAndSpeeds**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// Asks the native side to release the model held by the record. The record and pPtr
		// remain, so Dispose still has to delete it.
		NativeMethods.ReleaseLatheFeedsModel(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both paths delete the record; the flag only selects which private helper does it.
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Finalization is suppressed once the record has been deleted.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class LatheFeedsObserverHandle : IDisposable
{
	/// <summary>
	/// Record from NewObserverRecord that ties this observer to one proxy.
	/// </summary>
	private unsafe NativeLayout.LatheFeedsObserverRecord* pPtr;

	public unsafe LatheFeedsObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.LatheFeedsObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe void reset()
	{
		// Native reset of the observer; pPtr is kept, and Dispose still deletes the record.
		NativeMethods.ResetLatheFeedsObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class ObservableNativeModel : IViewModelBase, IDisposable
	{
		/// <summary>
		/// Static fields shared by every instance. They are declared without initializers, so they
		/// hold null until assigned.
		/// </summary>
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		/// <summary>
		/// Owns the model record; it is released last in Dispose.
		/// </summary>
		protected readonly LatheFeedsNativeHandle m_spNativeModel;

		/// <summary>
		/// Not owned: it is the model's address cast to its proxy interface. It is passed to every
		/// observer this class and its subclasses create.
		/// </summary>
		protected unsafe IObservableModelProxy* m_pModelProxy;

		/// <summary>
		/// Set by subclass destroyer methods when property teardown begins.
		/// </summary>
		protected bool m_InPropertyDestroyer;

		/// <summary>
		/// Observer on m_pModelProxy. It is disposed before m_spNativeModel, so it does not outlive
		/// the model record.
		/// </summary>
		private readonly LatheFeedsObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		/// <summary>
		/// Multicast delegate of teardown methods, invoked in registration order by DestroyModel.
		/// </summary>
		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe ObservableNativeModel(IToolpathLatheFeedsAndSpeeds* pNativeModel)
		{
			// The model handle is created before the observer, and Dispose releases them in the
			// reverse order.
			m_spNativeModel = new LatheFeedsNativeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new LatheFeedsObserverHandle(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks this instance, so concurrent adds and removes do not lose a
			// handler while combining the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copied to a local first, so a handler removed on another thread between the check
			// and the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChangedHandler;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(sender, e);
			}
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			// The sender is always this view model; subclass setters and destroyers notify through
			// here after changing a field.
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			// The sender is this view model, and the args carry only the property name.
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors
		{
			// Get-only with no initializer, so it reads false unless a constructor assigns it.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		string IDataErrorInfo.Error
		{
			// The empty string means no object-level error.
			get { return string.Empty; }
		}

		string IDataErrorInfo.this[string propertyName]
		{
			get { return string.Empty; }
		}

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Returns null rather than an empty sequence, so callers have to treat null as no
			// errors.
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheFeedsAndSpeeds* RawNativeModel
		{
			get
			{
				// Reads through the handle; valid only until Dispose has deleted the record.
				IToolpathLatheFeedsAndSpeeds* result = m_spNativeModel.GetNativeModel();
				GC.KeepAlive(this);
				return result;
			}
		}

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		private PropertyChangedEventHandler m_PropertyChangedHandler;

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Delegate equality matches target and method, so the same method of the same instance
			// is added only once. For example, registering A, then B, then A again leaves the list
			// as A, B, which is also the run order.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void DestroyModel()
		{
			// The flag is set before any destroyer runs, so a second Dispose skips them even if
			// one threw the first time.
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				if (m_PropertyDestroyer != null)
				{
					// Destroyers run while the model and observer handles are still live.
					m_PropertyDestroyer();
				}
				// Dropping the delegate releases its references to this instance's methods.
				m_PropertyDestroyer = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only explicit disposal releases anything at this level; the false path does nothing
			// here.
			if (disposing)
			{
				try
				{
					// Nested finally blocks make each later step run even when an earlier one
					// throws: destroyers, then the observer, then the model handle.
					DestroyModel();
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
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		protected unsafe void InitializeCollection(ref FeedRateUnitValueCollection field, NativeListCollection* collection)
		{
			// Replaces the caller's field with a new wrapper over the native list, viewed through
			// its base collection type.
			field = new FeedRateUnitValueCollection((NativeCollectionBase*)collection);
		}
	}
}

public sealed partial class FeedRateUnitNativeHandle : IDisposable
{
	/// <summary>
	/// Same record layout as the lathe feeds handle; the first slot holds the editable feed rate
	/// unit pointer.
	/// </summary>
	private unsafe NativeLayout.NativeFeedRateUnit* pPtr;

	public unsafe FeedRateUnitNativeHandle(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* model)
	{
		pPtr = (NativeLayout.NativeFeedRateUnit*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* GetEditableFeedRateUnit()
	{
		// Requires a live record; reads the unit pointer from the record's first slot.
		IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* result = *(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* op_MemberSelection()
	{
		IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* result = *(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// Native release of the held unit; the record stays until Dispose deletes it.
		NativeMethods.ReleaseFeedRateUnit(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class FeedRateObserverHandle : IDisposable
{
	/// <summary>
	/// Observer record bound to the unit's proxy through NewObserverRecord.
	/// </summary>
	private unsafe NativeLayout.FeedRateObserverRecord* pPtr;

	public unsafe FeedRateObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.FeedRateObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe void reset()
	{
		// Native release of the observer; Dispose still deletes the record.
		NativeMethods.ReleaseFeedRateObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class FeedRateUnitViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// Per-type statics, separate from the fields of the same names on ObservableNativeModel.
		/// </summary>
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		protected readonly FeedRateUnitNativeHandle m_spNativeModel;

		protected unsafe IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		private readonly FeedRateObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe FeedRateUnitViewModelBase(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* pNativeModel)
		{
			// The handle is created first and the observer second; Dispose frees them in the
			// reverse order.
			m_spNativeModel = new FeedRateUnitNativeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new FeedRateObserverHandle(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copied to a local so a concurrent remove cannot null it between the check and the
			// call.
			PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChangedHandler;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(sender, e);
			}
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Get-only with no initializer, so it reads false unless a constructor assigns it.
		/// </summary>
		public virtual bool HasErrors
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChangedHandler;
			if (eventHandler != null)
			{
				eventHandler(sender, e);
			}
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		string IDataErrorInfo.Error
		{
			get { return string.Empty; }
		}

		string IDataErrorInfo.this[string propertyName]
		{
			get { return string.Empty; }
		}

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			return null;
		}

		/// <summary>
		/// Get-only with no initializer, so it reads false unless a constructor assigns it.
		/// </summary>
		public bool IsInvalid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* RawNativeModel
		{
			get
			{
				IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* result = m_spNativeModel.GetEditableFeedRateUnit();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Same-instance duplicates are skipped, so each destroyer runs once, in registration
			// order.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void DestroyModel()
		{
			// The flag is set before invoking, so repeated Dispose calls never rerun the
			// destroyers.
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				if (m_PropertyDestroyer != null)
				{
					m_PropertyDestroyer();
				}
				m_PropertyDestroyer = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Destroyers run first, then the observer is freed, then the model handle; each
			// finally guarantees the next step runs.
			if (disposing)
			{
				try
				{
					DestroyModel();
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
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}

public sealed partial class FeedRateUnitValuesObserver : IDisposable
{
	/// <summary>
	/// Record whose first slot is read as a native collection handle, the value passed to
	/// DetachCollectionObserver.
	/// </summary>
	private unsafe NativeLayout.FeedRateUnitValuesObserverRecord* pPtr;

	public unsafe FeedRateUnitValuesObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.FeedRateUnitValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	[SpecialName]
	public unsafe ManagedUI.Interop.NativeCollectionHandle* op_MemberSelection()
	{
		// Requires a live record; ReleaseValueObservers calls this before reset.
		ManagedUI.Interop.NativeCollectionHandle* result = *(ManagedUI.Interop.NativeCollectionHandle**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// Native reset of this observer; the record is still deleted by Dispose.
		NativeMethods.ResetFeedRateUnitValuesObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

namespace ManagedUI.Interop
{
	/// <summary>
	/// The nq specifier makes the debugger show the DebuggerDisplay string without quotes.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class EditableFeedRateValueBase : FeedRateUnitViewModelBase, IDisposable
	{
		/// <summary>
		/// Guards ReleaseValueObservers. It is separate from the base class's private flag of the
		/// same name.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_EnterKeyCommand;

		private ICommand m_DeleteCommand;

		private BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit m_Value;

		private ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> m_StandardValues;

		private ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> m_RecentValues;

		/// <summary>
		/// The standard and recent observers share one proxy but are distinct records. Both are
		/// deleted only after the base teardown.
		/// </summary>
		private readonly FeedRateUnitValuesObserver m_spStandardValuesObserver;

		private readonly FeedRateUnitValuesObserver m_spRecentValuesObserver;

		/// <summary>
		/// Attaches the observers through which the host reports its standard and recent units.
		/// </summary>
		protected unsafe EditableFeedRateValueBase(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
		{
			// Both observers attach to the proxy set by the base constructor, which has already
			// run by this point.
			m_spStandardValuesObserver = new FeedRateUnitValuesObserver(m_pModelProxy);
			m_spRecentValuesObserver = new FeedRateUnitValuesObserver(m_pModelProxy);
			// The collections start empty; AddCollectionValue and RemoveCollectionValue change
			// them one unit at a time.
			m_StandardValues = new ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit>();
			m_RecentValues = new ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit>();
			// Registered before any subclass destroyer, so EnterKeyCommand is torn down first.
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		[Category("EditableValue")]
		[DisplayName("EnterKeyCommand")]
		public ICommand EnterKeyCommand => m_EnterKeyCommand;

		[Category("EditableValue")]
		[DisplayName("DeleteCommand")]
		public ICommand DeleteCommand => m_DeleteCommand;

		[Category("EditableValue")]
		public virtual BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit Value
		{
			get
			{
				return m_Value;
			}
			// Stores the value without raising PropertyChanged.
			set
			{
				m_Value = value;
			}
		}

		/// <summary>
		/// These flags are plain auto-properties; setting them raises no change notification.
		/// </summary>
		[Category("EditableValue")]
		public bool IsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsHardLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsSoftLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasSyntaxError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> StandardValues
		{
			get
			{
				return m_StandardValues;
			}
			// Replacing the collection raises no change notification.
			set
			{
				m_StandardValues = value;
			}
		}

		[Category("EditableValue")]
		public bool UseRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool CanRemoveRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> RecentValues
		{
			get
			{
				return m_RecentValues;
			}
			set
			{
				m_RecentValues = value;
			}
		}

		protected virtual string DebuggerDisplay
		{
			get
			{
				// Reads the virtual Value, so an override supplies the text. A unit named N shows
				// as {N}, and an undefined number shows as that number in braces.
				string result = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Implementations get a native value pointer and decide how it becomes a unit.
		/// </summary>
		protected abstract unsafe void AddCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> collection, NativeLayout.NativeValue* spValue);

		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> collection, NativeLayout.NativeValue* spValue);

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Order: detach and reset the value observers, run the base teardown (destroyers,
			// model observer, model handle), then delete the recent and standard observer records.
			if (disposing)
			{
				try
				{
					ReleaseValueObservers();
				}
				finally
				{
					try
					{
						base.Dispose(disposing: true);
					}
					finally
					{
						try
						{
							// Recent is deleted before standard, the reverse of their creation
							// order.
							m_spRecentValuesObserver.Dispose();
						}
						finally
						{
							m_spStandardValuesObserver.Dispose();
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
					// The non-disposing path only forwards to the base.
					base.Dispose(disposing: false);
				}
			}
		}

		private unsafe void ReleaseValueObservers()
		{
			// Runs once; on a second Dispose the early return skips the native detach calls.
			if (m_IsDisposed)
				return;
			// Each observer's collection handle is detached before that observer is reset:
			// standard first, then recent.
			NativeMethods.DetachCollectionObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			NativeMethods.DetachCollectionObserver(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
			}
		}

		private void DestroyEnterKeyCommandProperty()
		{
			// Sets the protected base flag before the command is cleared.
			m_InPropertyDestroyer = true;
			// Nulled before the notification so listeners re-reading EnterKeyCommand get null; the
			// old command is disposed afterwards only if it implements IDisposable.
			ICommand enterKeyCommand = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");
			if (enterKeyCommand is IDisposable)
			{
				((IDisposable)enterKeyCommand).Dispose();
			}
			GC.KeepAlive(this);
		}
	}

	public partial class AssignableFeedRateValue : EditableFeedRateValueBase
	{
		/// <summary>
		/// Private to this class and set only by its own Dispose.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_AssignValueCommand;

		[Browsable(false)]
		[DisplayName("AssignValueCommand")]
		public ICommand AssignValueCommand => m_AssignValueCommand;

		public unsafe AssignableFeedRateValue(IToolpathLatheFeedsAndSpeeds.IEditableFeedRateUnit* pNativeModel) : base(pNativeModel)
		{
			// The command parses its string parameter into Value.
			m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
			// Runs after the EnterKeyCommand destroyer, which the base constructor registered
			// first.
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}

		// The native value holds the unit's number.
		protected override unsafe void AddCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> collection, NativeLayout.NativeValue* spValue)
		{
			// Reinterprets the native value as a FeedRateUnit and copies it into the collection;
			// duplicate units are kept.
			collection.Add(*(BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit*)spValue);
		}

		protected override unsafe void RemoveCollectionValue(ObservableCollection<BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit> collection, NativeLayout.NativeValue* spValue)
		{
			// Removes the first equal unit; if none is present, the collection is left unchanged.
			collection.Remove(*(BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit*)spValue);
		}

		private void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand assignValueCommand = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");
			if (assignValueCommand is IDisposable)
			{
				((IDisposable)assignValueCommand).Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Auto-property with its own hidden field. The base m_Value is neither read nor written
		/// through this override.
		/// </summary>
		public override BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit Value
		{
			get;
			set;
		}

		private void OnAssignValueCommand(string value)
		{
			// Accepts a case-sensitive name or a numeric string. An unknown name throws
			// ArgumentException, and null throws ArgumentNullException.
			Value = (BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit)Enum.Parse(typeof(BriraTro.ViewModels.ToolpathLatheFeedsAndSpeedsViewModel.FeedRateUnit), value);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Sets this class's flag, then always forwards to the base teardown through the
			// finally.
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					base.Dispose(disposing: true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing: false);
				}
			}
		}
	}
}

public sealed partial class SpindleSpeedUnitNativeHandle : IDisposable
{
	/// <summary>
	/// Spindle speed variant of the same record pattern; the first slot holds the editable spindle
	/// speed unit pointer.
	/// </summary>
	private unsafe NativeLayout.NativeSpindleSpeedUnit* pPtr;

	public unsafe SpindleSpeedUnitNativeHandle(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* model)
	{
		pPtr = (NativeLayout.NativeSpindleSpeedUnit*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* GetEditableSpindleSpeedUnit()
	{
		// Requires a live record; reads the unit pointer from the record's first slot.
		IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* result = *(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* op_MemberSelection()
	{
		IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit* result = *(IToolpathLatheFeedsAndSpeeds.IEditableSpindleSpeedUnit**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		// Native release of the held unit; the record stays until Dispose deletes it.
		NativeMethods.ReleaseSpindleSpeedUnit(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class SpindleSpeedUnitObserver : IDisposable
{
	/// <summary>
	/// Observer record bound to the spindle speed unit's proxy.
	/// </summary>
	private unsafe NativeLayout.SpindleSpeedUnitObserverRecord* pPtr;

	public unsafe SpindleSpeedUnitObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.SpindleSpeedUnitObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe void reset()
	{
		// Native release of the observer; Dispose still deletes the record and nulls pPtr.
		NativeMethods.ReleaseSpindleSpeedUnitObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
