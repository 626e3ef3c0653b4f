/*
 * Wraps a host-side editable tool angle value as a managed view model. The constructor takes a
 * counted handle to the host object and an observer handle on its proxy, and the event accessors
 * keep the property-change and error-change subscribers. Derived classes add teardown callbacks
 * through RegisterPropertyDestroyer. Dispose runs those callbacks first, while the host model is
 * still held, then releases the observer handle and finally the model handle. The error-reporting
 * members report nothing: Error and the indexer return empty strings and GetErrors returns null.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using NativeLayout;

#pragma warning disable 108, 114, 1591, 1701

namespace ManagedUI.Interop;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class NativeViewModelBase2 : IViewModelBase, IDisposable
{
	public static string IsInvalidPropertyName;

	public static string ErrorSeverity;

	public static string WarningSeverity;

	public static string InformationSeverity;

	private PropertyChangedEventHandler m_PropertyChanged;

	private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

	/// <summary>
	/// Counted handle to the host model, released last in Dispose(bool) so that destroyers and the
	/// observer release can still reach the host.
	/// </summary>
	protected readonly ToolAngleControlMethodHandle m_spNativeModel;

	/// <summary>
	/// Guards ReleaseModel so that the destroyers run at most once, even if Dispose is called
	/// again.
	/// </summary>
	private bool m_IsDisposed;

	protected bool m_InPropertyDestroyer;

	/// <summary>
	/// Multicast delegate of teardown callbacks, built by RegisterPropertyDestroyer and cleared
	/// after it has run once.
	/// </summary>
	private Action m_PropertyDestroyer;

	private readonly global::NativeObserverHandle m_spModelObserver;

	/// <summary>
	/// Same address as the host model, seen through its proxy interface; derived classes pass it to
	/// their own observers.
	/// </summary>
	protected unsafe global::IObservableModelProxy* m_pModelProxy;

	/// <summary>
	/// Takes a counted reference to the host's editable value and attaches an observer to its
	/// proxy; Dispose releases both.
	/// </summary>
	public unsafe NativeViewModelBase2(global::IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* pNativeModel)
	{
		m_spNativeModel = new ToolAngleControlMethodHandle(pNativeModel);
		// Every host model begins with its observable proxy.
		m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
		// Created after m_pModelProxy is assigned, because the observer is attached to that proxy.
		m_spModelObserver = new global::NativeObserverHandle(m_pModelProxy);
	}

	public virtual event PropertyChangedEventHandler PropertyChanged
	{
		// Synchronized locks on the instance, so concurrent add and remove calls can't lose a
		// handler while the combined delegate is rebuilt.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
			// Keeps the object reachable until the accessor has finished.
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
		// The null check makes raising with no subscribers a no-op.
		this.m_PropertyChanged?.Invoke(sender, e);
	}

	public virtual void RaisePropertyChanged(string propertyName)
	{
		raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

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
		this.m_ErrorsChanged?.Invoke(sender, e);
	}

	public void RaiseErrorsChanged(string propertyName)
	{
		raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
	}

	public bool IsInvalid
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
	}

	string IDataErrorInfo.Error => string.Empty;

	string IDataErrorInfo.this[string propertyName] => string.Empty;

	System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
	{
		return null;
	}

	[Browsable(false)]
	public unsafe global::IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* RawNativeModel
	{
		get
		{
			// The pointer comes from the handle that Dispose releases last, so it is tied to this
			// wrapper's lifetime.
			IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* result = m_spNativeModel.get();
			GC.KeepAlive(this);
			return result;
		}
	}

	protected void RegisterPropertyDestroyer(Action destroyer)
	{
		// Skips a destroyer that is already in the invocation list, so registering the same method
		// twice still runs it only once; a null list means none is registered yet.
		if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
		{
			m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
		}
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Runs the registered property destroyers once, while the native model is still held.
	/// </summary>
	private void ReleaseModel()
	{
		// The flag is set before invoking, so a destroyer that re-enters Dispose finds it set and
		// doesn't run the list again.
		if (!m_IsDisposed)
		{
			m_IsDisposed = true;
			// Runs in registration order, and base constructors register first: a
			// ToolAngleAssignableValue runs DestroyEnterKeyCommandProperty, then
			// DestroyAssignValueCommandProperty.
			m_PropertyDestroyer?.Invoke();
			m_PropertyDestroyer = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Only an explicit Dispose call releases anything; with false this method does nothing.
		if (disposing)
		{
			// Nested finally blocks let each later release run even if an earlier one throws:
			// destroyers, then the observer, then the model handle.
			try
			{
				ReleaseModel();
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
		// Suppressing finalization comes after the full release has run.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
