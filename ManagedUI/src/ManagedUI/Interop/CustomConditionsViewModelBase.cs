/*
 * Base class for view models over a native custom conditions model. The constructor builds a
 * CustomConditionsHandle on the model and a CustomConditionsObserverHandle on its proxy. Derived
 * classes register property destroyers. Dispose(true) runs them once, then releases the observer,
 * then the model handle, with each later step in a finally so it still runs if an earlier step
 * throws. PropertyChanged and ErrorsChanged keep their handlers in private multicast delegates
 * whose add and remove are synchronized on the instance. Validation reports nothing: the error
 * lookups return empty strings or null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class CustomConditionsViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		/// <summary>
		/// Combined delegate behind PropertyChanged. It is null while no handler is attached, which
		/// the raise method's null check allows for.
		/// </summary>
		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		protected readonly CustomConditionsHandle m_spNativeModel;

		protected unsafe IObservableModelProxy* m_pModelProxy;

		/// <summary>
		/// Derived classes' destroyers set this while they tear down a property.
		/// </summary>
		protected bool m_InPropertyDestroyer;

		private readonly CustomConditionsObserverHandle m_spModelObserver;

		private bool m_IsDisposed;

		/// <summary>
		/// Multicast delegate of the registered destroyers. ReleaseManagedResources invokes it and
		/// then sets it to null.
		/// </summary>
		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe CustomConditionsViewModelBase(IToolpathLatheThreadCustomConditions* pNativeModel)
		{
			// The handle is made before the observer, and Dispose releases them in the opposite
			// order.
			m_spNativeModel = new CustomConditionsHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new CustomConditionsObserverHandle(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so concurrent add and remove calls can't lose a
			// handler while combining.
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
			// The handler list is read once, so a handler removed on another thread during the
			// call is still invoked this time.
			m_PropertyChangedHandler?.Invoke(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			// Always passes this as the sender, so overrides of raise_PropertyChanged receive the
			// view model and not the caller.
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

		string IDataErrorInfo.Error
		{
			get { return string.Empty; }
		}

		string IDataErrorInfo.this[string propertyName]
		{
			// Every property name reports no error, including null.
			get { return string.Empty; }
		}

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Returns null rather than an empty sequence, and callers must allow for that.
			return null;
		}

		[Browsable(false)]
		public unsafe IToolpathLatheThreadCustomConditions* RawNativeModel
		{
			get
			{
				// Valid only before Dispose, because the handle's pointer is null afterwards.
				IToolpathLatheThreadCustomConditions* result = m_spNativeModel.GetCustomConditions();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Adds the destroyer only if no equal delegate (same target and method) is already in
			// the list. Registering A, B, A leaves A then B, and they run in that order.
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
			// If a destroyer throws, the rest are skipped. Because m_IsDisposed is already true
			// they are never retried, but Dispose's finally still frees the observer and the model
			// handle.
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
			// With disposing false nothing is released, because both handles are freed only on the
			// disposing path.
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
