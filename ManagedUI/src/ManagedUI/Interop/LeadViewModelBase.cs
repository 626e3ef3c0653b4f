using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Reflection;
using BriraTro.ViewModels.Toolpath;
using Std = System.Runtime.InteropServices.ComTypes;

namespace ManagedUI.Interop
{
	/// <remarks>
	/// A base class with default implementation for the native lead model, held through
	/// <see cref="ManagedUI.Interop.NativeLeadHandle"/>.
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class LeadViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		protected readonly global::ManagedUI.Interop.NativeLeadHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		readonly NativeLeadObserver m_spModelObserver;

		bool m_IsDisposed;

		System.Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's lead model and attaches an observer to its
		/// proxy; Dispose releases both.
		/// </summary>
		public unsafe LeadViewModelBase(global::IToolpathLatheLead* pNativeModel)
		{
			m_spNativeModel = new global::ManagedUI.Interop.NativeLeadHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new NativeLeadObserver(m_pModelProxy);
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Copying the event into a local keeps the null check and the call on the same handler
			// list.
			var handler = PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Occurs when the errors have been checked.
		/// </summary>
		public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
		{
			// Same local copy as for PropertyChanged.
			var handler = ErrorsChanged;
			if (handler != null)
				handler(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The host model reports no validation errors to this view model.
		/// </summary>
		public virtual bool HasErrors { get; }

		string System.ComponentModel.IDataErrorInfo.Error
		{
			get { return string.Empty; }
		}

		string System.ComponentModel.IDataErrorInfo.this[string propertyName]
		{
			get { return string.Empty; }
		}

		System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			return null;
		}

		/// <summary>
		/// Gets the exact instance of the native interface referenced by the view-model.
		/// </summary>
		[Browsable(false)]
		public unsafe global::IToolpathLatheLead* RawNativeModel { get { var r = m_spNativeModel.@get(); GC.KeepAlive(this); return r; } }

		/// <summary>Register additional property value change destroyer handling.</summary>
		/// <remarks>When the property value changes, additional destroyer(s) is/are called. There could be more than one destroyers registered at the same time.</remarks>
		/// <param name="destroyer">The destroyer which is registered to property value destroyers and is stored in the m_PropertyDestroyer variable.</param>
		protected void RegisterPropertyDestroyer(System.Action destroyer)
		{
			// Register
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				m_PropertyDestroyer += destroyer;
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the lead observer and the native
		/// lead are still held.
		/// </summary>
		void ReleaseModel()
		{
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

		/// <summary>
		/// Releases the resources used by the <see cref="ManagedUI.Interop.LeadViewModelBase" /> class.
		/// </summary>
		/// <param name="disposing">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the lead observers and the native lead handle; the
			// finalizer path does nothing at this level.
			if (disposing)
			{
				// The property destroyers run before the observer and the handle are disposed,
				// while the native lead is still held.
				try
				{
					ReleaseModel();
				}
				finally
				{
					// The nested finally blocks release the native lead handle even if disposing
					// the observer throws.
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							m_spNativeModel.Dispose();
						}
						finally
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Releases resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			// Keeps the view-model alive until the native releases above have finished.
			GC.KeepAlive(this);
		}
	}
}

namespace ManagedUI.Interop
{
	public sealed partial class NativeLeadHandle
		: IDisposable
	{
		/// <summary>
		/// Points to a native record whose first field holds the IToolpathLatheLead pointer.
		/// </summary>
		private unsafe NativeLayout.NativeLeadTarget* pPtr;

		public unsafe NativeLeadHandle(global::IToolpathLatheLead* model)
		{
			pPtr = (NativeLayout.NativeLeadTarget*)NativeMethods.NewModelRecord((global::IObservableModelProxy*)model);
		}

		private unsafe void DisposeNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
		private void FinalizeNative() { DisposeNative(); }

		/// <summary>Accesses the direct pointer to the IToolpathLatheLead instance that the NativeLayout.NativeLeadTarget record holds.</summary>
		/// <returns>Pointer to the interface instance.</returns>
		public unsafe global::IToolpathLatheLead* @get() => *(global::IToolpathLatheLead**)pPtr;

		/// <summary>
		/// Returns the same pointer as get; it stays valid only while this handle has not been
		/// disposed or reset.
		/// </summary>
		[SpecialName]
		public unsafe global::IToolpathLatheLead* op_MemberSelection() => *(global::IToolpathLatheLead**)pPtr;

		public unsafe void reset() => Module1.ResetLeadTarget(pPtr);

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// An explicit Dispose frees the native record directly, while the finalizer path uses
			// FinalizeNative instead.
			if (disposing)
			{
				DisposeNative();
				return;
			}

			FinalizeNative();
		}

		/// <summary>Dispose the instance of NativeLayout.NativeLeadTarget.</summary>
		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed so the native lead target is not freed a second time.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public sealed partial class NativeLeadObserver
		: IDisposable
	{
		private unsafe NativeLayout.NativeLeadObserverRecord* pPtr;

		public unsafe NativeLeadObserver(global::IObservableModelProxy* proxy)
		{
			pPtr = (NativeLayout.NativeLeadObserverRecord*)NativeMethods.NewObserverRecord(proxy);
		}

		private unsafe void DisposeNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
		private void FinalizeNative() { DisposeNative(); }

		public unsafe void reset() => Module1.ResetLeadObserver(pPtr);

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// Same split as the handle: explicit disposal frees the native record directly, the
			// finalizer uses FinalizeNative.
			if (disposing)
			{
				DisposeNative();
				return;
			}

			FinalizeNative();
		}

		/// <summary>Dispose the instance of NativeLayout.NativeLeadObserverRecord.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}

public sealed partial class NativeFeedRateTypeHandle
	: IDisposable
{
	/// <summary>
	/// Points to a native record whose first field holds the IEditableFeedRateType pointer.
	/// </summary>
	private unsafe NativeLayout.NativeFeedRateTarget* pPtr;

	public unsafe NativeFeedRateTypeHandle(IToolpathLatheLead.IEditableFeedRateType* model)
	{
		pPtr = (NativeLayout.NativeFeedRateTarget*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DisposeNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeNative() { DisposeNative(); }

	/// <summary>Accesses the direct pointer to the IEditableFeedRateType instance that the NativeLayout.NativeFeedRateTarget record holds.</summary>
	/// <returns>Pointer to the interface instance.</returns>
	/// <remarks>The returned value serves for additional operations on the instance connected to the interface this class is pointing to.</remarks>
	public unsafe IToolpathLatheLead.IEditableFeedRateType* @get() => *(global::IToolpathLatheLead.IEditableFeedRateType**)pPtr;

	[SpecialName]
	public unsafe IToolpathLatheLead.IEditableFeedRateType* op_MemberSelection() => *(global::IToolpathLatheLead.IEditableFeedRateType**)pPtr;

	public unsafe void reset() => Module1.ResetFeedRateTarget(pPtr);

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		// Explicit disposal frees the native record directly; the finalizer goes through
		// FinalizeNative.
		if (disposing)
		{
			DisposeNative();
			return;
		}

		FinalizeNative();
	}

	/// <summary>Dispose the instance of NativeLayout.NativeFeedRateTarget.</summary>
	public void Dispose()
	{
		Dispose(true);
		// Suppressing finalization after disposal keeps the native feed rate target from being
		// released twice.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class NativeFeedRateTypeObserver
	: IDisposable
{
	private unsafe NativeLayout.NativeFeedRateTypeObserverRecord* pPtr;

	public unsafe NativeFeedRateTypeObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.NativeFeedRateTypeObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DisposeNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeNative() { DisposeNative(); }

	public unsafe void reset() => Module1.ResetFeedRateObserver(pPtr);

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		// Same disposal split as the other native wrappers.
		if (disposing)
		{
			DisposeNative();
			return;
		}

		FinalizeNative();
	}

	/// <summary>Dispose the instance of NativeLayout.NativeFeedRateTypeObserverRecord.</summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
