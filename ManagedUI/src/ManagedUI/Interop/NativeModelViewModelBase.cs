using System;
using System.Windows;
using System.ComponentModel;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using ZalvoBex.ViewModels;

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class NativeModelViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// The wrapped native feed-rate model; disposed last in Dispose, after the property
		/// destroyers have run and the observer is released.
		/// </summary>
		protected readonly NativeFeedRateTypeHandle m_spNativeModel;
		protected unsafe IObservableModelProxy* m_pModelProxy;
		protected bool m_InPropertyDestroyer;
		readonly NativeFeedRateTypeObserver m_spModelObserver;
		bool m_IsDisposed;
		Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's feed rate type and attaches an observer to its
		/// proxy; Dispose releases both.
		/// </summary>
		public unsafe NativeModelViewModelBase(IToolpathLatheLead.IEditableFeedRateType* pNativeModel)
		{
			m_spNativeModel = new NativeFeedRateTypeHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new NativeFeedRateTypeObserver(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Copying the delegate to a local first means a handler removed on another thread between
		/// the null check and the call does not cause a null dereference.
		/// </summary>
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}

		public virtual void RaisePropertyChanged(String propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
		}

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			var handler = this.ErrorsChanged;
			if (handler != null)
				handler(sender, e);
		}

		public void RaiseErrorsChanged(String propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		String IDataErrorInfo.Error
		{
			get { return String.Empty; }
		}

		String IDataErrorInfo.this[String propertyName]
		{
			get { return String.Empty; }
		}

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(String propertyName)
		{
			return null;
		}

		public static String IsInvalidPropertyName;
		public static String ErrorSeverity;
		public static String WarningSeverity;
		public static String InformationSeverity;

		public bool IsInvalid
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
		}


		[BrowsableAttribute(false)]
		public unsafe IToolpathLatheLead.IEditableFeedRateType* RawNativeModel
		{
			get
			{
				// KeepAlive stops the finalizer from freeing the handle while the raw pointer is
				// still being read.
				var __ret = m_spNativeModel.@get();
				GC.KeepAlive(this);
				return __ret;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// A destroyer already in the invocation list is not added again, so each destroyer
			// runs once even when it is registered twice.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);

			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the observer and the native model
		/// are still held.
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

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Nothing is released when disposing is false; the owned handles take care of
			// finalization themselves.
			if (disposing)
			{
				try
				{
					// The property destroyers run before the observer and the native model are
					// released, and the nested finally blocks still run the later steps if an
					// earlier one throws.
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

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
			System.GC.KeepAlive(this);
		}
	}
}
