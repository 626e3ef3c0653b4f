/*
 * Serves as the base for view models over a native retract motion model. The constructor builds a
 * RetractMotionHandle for the model and a RetractMotionObserver on its proxy, and subclasses add
 * property destroyers through RegisterPropertyDestroyer. Dispose(true) calls ReleaseModel, which
 * runs those destroyers in registration order a single time, then disposes the observer and lastly
 * the motion handle. Property and error notifications are forwarded to bound listeners; the
 * error-info members report no errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class RetractMotionModelBase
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
	/// Holds the retract motion pointer that RawNativeModel returns; released after the observer.
	/// </summary>
	protected readonly RetractMotionHandle m_spNativeModel;

	protected unsafe IObservableModelProxy* m_pModelProxy;

	protected bool m_InPropertyDestroyer;

	/// <summary>
	/// Created from the proxy in the constructor; released before the motion handle.
	/// </summary>
	private readonly RetractMotionObserver m_spModelObserver;

	private bool m_IsDisposed;

	private Action m_PropertyDestroyer;

	/// <summary>
	/// Takes a counted reference to the host's model and attaches an observer to its proxy;
	/// Dispose releases both.
	/// </summary>
	public unsafe RetractMotionModelBase(IToolpathLatheThreadRetractMotion* pNativeModel)
	{
		m_spNativeModel = new RetractMotionHandle(pNativeModel);
		// Every host model begins with its observable proxy.
		m_pModelProxy = (IObservableModelProxy*)pNativeModel;
		m_spModelObserver = new RetractMotionObserver(m_pModelProxy);
	}

	public virtual event PropertyChangedEventHandler PropertyChanged
	{
		// MethodImplOptions.Synchronized locks on this instance for each add and remove.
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
		// Invoking a local copy of the delegate avoids losing the handler list to a concurrent
		// remove between test and call.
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
	public unsafe IToolpathLatheThreadRetractMotion* RawNativeModel
	{
		get
		{
			IToolpathLatheThreadRetractMotion* result = m_spNativeModel.GetNative();
			GC.KeepAlive(this);
			return result;
		}
	}

	protected void RegisterPropertyDestroyer(Action destroyer)
	{
		// An existing entry for the same target and method is left alone, so each destroyer
		// appears once in the list.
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
			// Setting the flag before invoking makes a repeated or nested call a no-op.
			m_IsDisposed = true;
			if (m_PropertyDestroyer != null)
			{
				m_PropertyDestroyer();
			}
			// Cleared so that the destroyers and everything they capture can be collected.
			m_PropertyDestroyer = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// With false the method returns without releasing the handles.
		if (disposing)
		{
			try
			{
				ReleaseModel();
				return;
			}
			finally
			{
				// Even if disposing the observer throws, the inner finally still releases the
				// motion handle.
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

	/// <summary>
	/// Raises ErrorsChanged for the given property name, with this object as sender.
	/// </summary>
	public void RaiseErrorsChanged(string propertyName)
	{
		raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
	}
}
