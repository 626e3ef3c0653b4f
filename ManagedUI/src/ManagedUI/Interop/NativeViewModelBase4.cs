/*
 * Base class for view models over a native thread allowance model. It holds a
 * ThreadAllowanceHandle on the model and a ThreadAllowanceObserverHandle on the model's proxy,
 * both created in the constructor. Derived classes register property destroyers, which
 * Dispose(true) runs once before releasing the observer and then the model handle, each release in
 * its own finally. Event handlers live in private delegates with instance-synchronized add and
 * remove. The error interfaces always report no errors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class NativeViewModelBase4 : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		/// <summary>
		/// Null until a handler subscribes. raise_PropertyChanged checks for that.
		/// </summary>
		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		protected readonly ThreadAllowanceHandle m_spNativeModel;

		protected unsafe IObservableModelProxy* m_pModelProxy;

		/// <summary>
		/// Derived destroyers, such as ToolpathLatheThreadAllowanceViewModel's, set this as they
		/// tear down their property.
		/// </summary>
		protected bool m_InPropertyDestroyer;

		private readonly ThreadAllowanceObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe NativeViewModelBase4(IToolpathLatheThreadAllowance* pNativeModel)
		{
			// The model handle comes first and the observer second, and Dispose frees them in
			// reverse.
			m_spNativeModel = new ThreadAllowanceHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new ThreadAllowanceObserverHandle(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine builds a new delegate. The Synchronized lock on this makes each
				// read, combine and write step atomic against other adds and removes.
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
			// Invokes the snapshot read here, so a concurrent remove takes effect only from the
			// next raise.
			m_PropertyChangedHandler?.Invoke(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			// The sender is always this view model.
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
			m_ErrorsChangedHandler?.Invoke(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors { get; }

		string IDataErrorInfo.Error => string.Empty;

		/// <summary>
		/// Returns an empty string for any property name, null included.
		/// </summary>
		string IDataErrorInfo.this[string propertyName] => string.Empty;

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Returns null, not an empty collection.
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheThreadAllowance* RawNativeModel
		{
			get
			{
				// Reads through the handle, whose pointer is null after Dispose, so use this only
				// before disposal.
				IToolpathLatheThreadAllowance* result = m_spNativeModel.GetThreadAllowance();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Skips a delegate equal to one already listed. Registering the same destroyer twice
			// leaves it in the list once, and the order of first registration is kept.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void ReleaseManagedResources()
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				// Runs each destroyer in registration order. A throw stops the rest, and because
				// the flag is already set they are not retried.
				m_PropertyDestroyer?.Invoke();
				m_PropertyDestroyer = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing path releases anything. The observer is freed in a finally after
			// the destroyers and the model handle in a finally after that.
			if (disposing)
			{
				try
				{
					ReleaseManagedResources();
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
			// GC.KeepAlive keeps this instance reachable until Dispose has finished.
			GC.KeepAlive(this);
		}
	}
}
