/*
 * Serves as the base for view models over a native editable retract method. Construction wraps the
 * method pointer in a RetractMethodHandle and attaches a RetractMethodObserver to the same object
 * viewed as its proxy. Subclasses register destroyers for their child view models, and a disposing
 * call runs them once before the observer and then the method handle are released. Change
 * notifications are passed on to UI listeners, while the error-info members return empty strings
 * or null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class RetractMethodModelBase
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
	/// Owns the method pointer; RawNativeModel reads it back, and it is the last thing disposed.
	/// </summary>
	protected readonly RetractMethodHandle m_spNativeModel;

	protected unsafe IObservableModelProxy* m_pModelProxy;

	protected bool m_InPropertyDestroyer;

	/// <summary>
	/// Attached at construction and disposed before the method handle.
	/// </summary>
	private readonly RetractMethodObserver m_spModelObserver;

	private bool m_IsDisposed;

	private Action m_PropertyDestroyer;

	/// <summary>
	/// Takes a counted reference to the host's model and attaches an observer to its proxy;
	/// Dispose releases both.
	/// </summary>
	public unsafe RetractMethodModelBase(IToolpathLatheThreadRetractMotion.IEditableRetractMethod* pNativeModel)
	{
		m_spNativeModel = new RetractMethodHandle(pNativeModel);
		// Every host model begins with its observable proxy.
		m_pModelProxy = (IObservableModelProxy*)pNativeModel;
		m_spModelObserver = new RetractMethodObserver(m_pModelProxy);
	}

	public virtual event PropertyChangedEventHandler PropertyChanged
	{
		// The add and remove accessors lock on this instance, so handler lists changed from two
		// threads stay consistent.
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
		// The local copy keeps the delegate stable even if the last handler is removed on another
		// thread mid-call.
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
	public unsafe IToolpathLatheThreadRetractMotion.IEditableRetractMethod* RawNativeModel
	{
		get
		{
			// GC.KeepAlive keeps this object, and so its handle, reachable until the pointer has
			// been read.
			IToolpathLatheThreadRetractMotion.IEditableRetractMethod* result = m_spNativeModel.GetNativeMethod();
			GC.KeepAlive(this);
			return result;
		}
	}

	protected void RegisterPropertyDestroyer(Action destroyer)
	{
		// A destroyer already in the invocation list is not added again, so a repeated
		// registration does not make it run twice.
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
			// Flagged first so that destroyers run at most once, even if Dispose is re-entered.
			m_IsDisposed = true;
			if (m_PropertyDestroyer != null)
			{
				m_PropertyDestroyer();
			}
			// Releasing the delegate lets the child view models it reaches be collected.
			m_PropertyDestroyer = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Nothing is released when disposing is false.
		if (disposing)
		{
			try
			{
				ReleaseModel();
				return;
			}
			finally
			{
				// Observer first, then the method handle; the inner finally releases the handle
				// even if the observer throws.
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
