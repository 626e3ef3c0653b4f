/*
 * Connects a native thread overcut model to a view model base that editors can build on.
 * OvercutHandle owns a native record whose first field is the model pointer, and
 * OvercutObserverHandle owns an observer record attached to the model's proxy; both delete their
 * record on Dispose. OvercutViewModelBase creates the model handle and then the observer, raises
 * change and error events, and collects property destroyers. On Dispose it runs those destroyers
 * once, then releases the observer and then the model.
 */
using NativeLayout;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public sealed partial class OvercutHandle : IDisposable
{
	/// <summary>
	/// Record made by NativeMethods.NewModelRecord; it is null after Dispose.
	/// </summary>
	unsafe private OvercutRecord* pPtr;

	unsafe public OvercutHandle(IToolpathLatheThreadOvercut* model)
	{
		// The overcut model is passed as its IObservableModelProxy base, the same pointer the view
		// model keeps in m_pModelProxy.
		this.pPtr = (OvercutRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	unsafe private void DestroyHandle() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void FinalizeHandle() { this.DestroyHandle(); }

	unsafe public IToolpathLatheThreadOvercut* GetPointer()
	{
		// Valid only while the record exists. KeepAlive holds this handle until the model pointer
		// has been read from it.
		IToolpathLatheThreadOvercut* result = *(IToolpathLatheThreadOvercut**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	unsafe public IToolpathLatheThreadOvercut* op_MemberSelection()
	{
		IToolpathLatheThreadOvercut* result = *(IToolpathLatheThreadOvercut**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	unsafe public void reset()
	{
		// Works on the record in place and keeps pPtr, so Dispose still deletes the record
		// afterwards.
		BriraTro_PInvokeLoader.OvercutHandle_reset(this.pPtr);
		GC.KeepAlive(this);
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose (bool disposing)
	{
		// Both paths end in DestroyHandle, since FinalizeHandle only forwards to it.
		if (disposing) {
			this.DestroyHandle ();
		} else {
			this.FinalizeHandle ();
		}
	}
	public void Dispose ()
	{
		Dispose (true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class OvercutObserverHandle : IDisposable
{
	unsafe private OvercutObserverRecord* pPtr;

	unsafe public OvercutObserverHandle(IObservableModelProxy* proxy)
	{
		// The observer is attached through the proxy pointer, not the overcut model type, so it
		// can be built from m_pModelProxy alone.
		this.pPtr = (OvercutObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe private void DestroyHandle() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void FinalizeHandle() { this.DestroyHandle(); }

	unsafe public void reset()
	{
		BriraTro_PInvokeLoader.OvercutObserverHandle_reset(this.pPtr);
		GC.KeepAlive(this);
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose (bool disposing)
	{
		if (disposing) {
			this.DestroyHandle ();
		} else {
			this.FinalizeHandle ();
		}
	}
	public void Dispose ()
	{
		Dispose (true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class OvercutViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;
		private PropertyChangedEventHandler m_PropertyChanged;
		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
		protected readonly global::OvercutHandle m_spNativeModel;
		protected unsafe global::IObservableModelProxy* m_pModelProxy;
		/// <summary>
		/// Destroyers set it before raising PropertyChanged, so handlers of that event run while it
		/// is true.
		/// </summary>
		protected bool m_InPropertyDestroyer;
		private readonly global::OvercutObserverHandle m_spModelObserver;
		private bool m_IsDisposed;
		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe OvercutViewModelBase(global::IToolpathLatheThreadOvercut* pNativeModel)
		{
			// The model handle is created before the observer and released after it in Dispose.
			m_spNativeModel = new global::OvercutHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new global::OvercutObserverHandle(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChanged -= value;
			}
		}
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The local copy keeps a handler removed between the check and the call from leaving a
			// null delegate to invoke.
			PropertyChangedEventHandler handler = m_PropertyChanged;
			if (handler != null)
				handler(sender, e);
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
				m_ErrorsChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChanged -= value;
			}
		}
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> handler = m_ErrorsChanged;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors { get; }

		/// <summary>
		/// Empty strings report no error for the object or for any property name.
		/// </summary>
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
		public unsafe global::IToolpathLatheThreadOvercut* RawNativeModel
		{
			get
			{
				// Valid only before Dispose, since the handle's record pointer is null afterwards.
				global::IToolpathLatheThreadOvercut* result = m_spNativeModel.GetPointer();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Adds each delegate once: the same method on the same target is skipped on a repeat.
			// The first registration skips the lookup because the list is still null.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				m_PropertyDestroyer += destroyer;
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void ReleaseModel()
		{
			// Once the flag is set, later calls skip the destroyers. A destroyer that throws stops
			// the ones after it, but Dispose's finally still releases both handles.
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
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released here.
			if (disposing)
			{
				try
				{
					ReleaseModel();
				}
				finally
				{
					try
					{
						// Observer first, then the model, each in its own finally, so the model
						// record is deleted even if the observer release throws.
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
		/// Raised with this view model as sender. Handlers receive the property name exactly as
		/// given, including null.
		/// </summary>
		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}
	}
}
