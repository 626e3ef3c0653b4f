/*
 * Base view model that ties a managed object to one host contour modification model. It keeps the
 * model through an accessor, reinterprets it as its observable proxy and attaches an observer to
 * it. It also gives derived classes change and error notification plus a list of property
 * destroyers. Dispose(true) runs those destroyers once and then disposes the observer and the
 * model accessor; Dispose(false) does nothing.
 */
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
	public partial class ContourNativeModelViewModelBase : IViewModelBase, IDisposable
	{
		protected readonly NativeContourModificationAccessor m_spNativeModel;
		/// <summary>
		/// The model pointer reinterpreted as its proxy; derived constructors attach their own
		/// observers to it.
		/// </summary>
		protected unsafe IObservableModelProxy* m_pModelProxy;
		/// <summary>
		/// Set by derived property destroyers before they raise PropertyChanged; nothing here
		/// clears it.
		/// </summary>
		protected bool m_InPropertyDestroyer;
		readonly ContourModificationObserver m_spModelObserver;
		bool m_IsDisposed;
		/// <summary>
		/// Multicast delegate of destroyers, invoked in registration order.
		/// </summary>
		Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's contour modification type and attaches an
		/// observer to its proxy; Dispose releases both.
		/// </summary>
		public unsafe ContourNativeModelViewModelBase(IToolpathLatheLead.IEditableContourModificationType* pNativeModel)
		{
			m_spNativeModel = new NativeContourModificationAccessor(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new ContourModificationObserver(m_pModelProxy);
		}

		public virtual event PropertyChangedEventHandler PropertyChanged;
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copying to a local keeps an unsubscribe between the check and the call from leaving
			// a null handler.
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}

		public virtual void RaisePropertyChanged(String propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// It has no initializer and no setter, so it reads false.
		/// </summary>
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

		/// <summary>
		/// This property and the indexer report an empty error for every property, and GetErrors
		/// returns null.
		/// </summary>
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

		/// <summary>
		/// These static fields start as null.
		/// </summary>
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
		public unsafe IToolpathLatheLead.IEditableContourModificationType* RawNativeModel
		{
			get
			{
				// Reads the model pointer stored at the start of the accessor's record.
				var __ret = m_spNativeModel.GetModel();
				GC.KeepAlive(this);
				return __ret;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Delegate equality compares method and target, so registering the same destroyer
			// twice on one instance keeps a single entry, and it runs once.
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
					// If a destroyer throws, m_PropertyDestroyer stays set, but m_IsDisposed is
					// already true, so the destroyers are not retried.
					m_PropertyDestroyer();
				}
				m_PropertyDestroyer = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The property destroyers run first, then the observer and the model are
					// released; nested finally blocks make sure each later step still runs.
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
