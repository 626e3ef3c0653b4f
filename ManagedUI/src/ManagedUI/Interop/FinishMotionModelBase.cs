/*
 * Serves as the base for view models that front a native finish-motion control model. The
 * constructor wraps the model pointer in a handle and attaches an observer through the model's
 * proxy, and subclasses register property destroyers that tear down their child view models.
 * Property and error change events are relayed to UI bindings, while the error interfaces report
 * nothing. Dispose(true) runs the destroyers once, then releases the observer and finally the
 * model handle, so children are gone before the native model is let go.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class FinishMotionModelBase
	: IViewModelBase
	, IDisposable
{
	public static string IsInvalidPropertyName;

	public static string ErrorSeverity;

	public static string WarningSeverity;

	public static string InformationSeverity;

	private PropertyChangedEventHandler m_PropertyChanged;

	private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

	/// <summary>
	/// Holds the host model pointer; RawNativeModel reads through it, and it is disposed last.
	/// </summary>
	protected readonly FinishMotionControlHandle m_spNativeModel;

	protected unsafe IObservableModelProxy* m_pModelProxy;

	/// <summary>
	/// Set by subclass destroyers while they tear a property down.
	/// </summary>
	protected bool m_InPropertyDestroyer;

	private readonly FinishMotionObserverHandle m_spModelObserver;

	private bool m_IsDisposed;

	/// <summary>
	/// Multicast delegate of destroyers in registration order; null before the first registration
	/// and again after ReleaseModel.
	/// </summary>
	private Action m_PropertyDestroyer;

	/// <summary>
	/// Takes a counted reference to the host's model and attaches an observer to its proxy;
	/// Dispose releases both.
	/// </summary>
	public unsafe FinishMotionModelBase(IToolpathLatheThreadCustomFinishMotionControl* pNativeModel)
	{
		m_spNativeModel = new FinishMotionControlHandle(pNativeModel);
		// Every host model begins with its observable proxy.
		m_pModelProxy = (IObservableModelProxy*)pNativeModel;
		m_spModelObserver = new FinishMotionObserverHandle(m_pModelProxy);
	}

	public virtual event PropertyChangedEventHandler PropertyChanged
	{
		// Synchronized locks on this instance, so concurrent adds and removes cannot lose a
		// handler.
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
		// Reading the field once means that a handler removed on another thread cannot turn it
		// null between the test and the call.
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

	public void RaiseErrorsChanged(string propertyName)
	{
		raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
	}

	/// <summary>
	/// The host model reports no validation errors to this view model.
	/// </summary>
	public virtual bool HasErrors { get; }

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

	[Browsable(false)]
	public unsafe IToolpathLatheThreadCustomFinishMotionControl* RawNativeModel
	{
		get
		{
			IToolpathLatheThreadCustomFinishMotionControl* result = m_spNativeModel.GetFinishMotionControl();
			GC.KeepAlive(this);
			return result;
		}
	}

	protected void RegisterPropertyDestroyer(Action destroyer)
	{
		// Delegates compare equal by target and method, so registering the same destroyer of the
		// same instance twice still runs it only once.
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
		if (!m_IsDisposed)
		{
			// Set before the destroyers run, so a second Dispose, or one started from inside a
			// destroyer, skips them.
			m_IsDisposed = true;
			if (m_PropertyDestroyer != null)
			{
				m_PropertyDestroyer();
			}
			// Dropping the delegate releases the references it holds to the destroyers' targets.
			m_PropertyDestroyer = null;
		}
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// A false argument releases nothing.
		if (disposing)
		{
			try
			{
				ReleaseModel();
				return;
			}
			finally
			{
				// The nested try lets the model handle release go ahead even if the observer's
				// disposal throws; an exception from a destroyer still reaches the caller after
				// both are released.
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
