/*
 * Wraps a native lathe toolpath cutting direction for binding, and mirrors the align solid body
 * base. Construction takes an owning handle on the direction model and attaches a lathe observer
 * to the same pointer, viewed as an observable proxy. Derived classes register destroyer actions,
 * which Dispose runs once before releasing the observer and then the model handle. The
 * change-notification helpers raise PropertyChanged and ErrorsChanged with this object as sender.
 * The error-info members report nothing.
 */
namespace ManagedUI
{
	namespace Interop
	{
		/// <summary>
		/// View model base that wraps a native lathe toolpath cutting direction model.
		/// </summary>
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public unsafe partial class ToolpathLatheViewModelBase : IViewModelBase, System.IDisposable
		{
			public static System.String IsInvalidPropertyName;
			public static System.String ErrorSeverity;
			public static System.String WarningSeverity;
			public static System.String InformationSeverity;

			/// <summary>
			/// Owns the native direction record. Dispose releases it last, after the destroyers and
			/// the observer are done with the model.
			/// </summary>
			protected readonly global::ToolpathLatheCuttingDirectionHandle m_spNativeModel;
			protected global::IObservableModelProxy* m_pModelProxy;
			protected System.Boolean m_InPropertyDestroyer;
			/// <summary>
			/// Watches m_pModelProxy and is disposed before m_spNativeModel, so it is detached
			/// while the model is still held.
			/// </summary>
			private readonly global::ToolpathLatheCuttingDirectionObserver m_spModelObserver;
			private System.Boolean m_IsDisposed;
			/// <summary>
			/// Collects destroyer actions in registration order, for example base-class members
			/// before those of a derived constructor. It is cleared after one run.
			/// </summary>
			private System.Action m_PropertyDestroyer;

			/// <summary>
			/// Takes a counted reference to the host's model and attaches an observer to its proxy;
			/// Dispose releases both.
			/// </summary>
			public ToolpathLatheViewModelBase(global::IToolpathLatheCuttingDirection* pNativeModel)
			{
				this.m_spNativeModel = new global::ToolpathLatheCuttingDirectionHandle(pNativeModel);
				// Every host model begins with its observable proxy.
				this.m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
				// The observer is given the proxy pointer, which is the same address as
				// pNativeModel, so both handles refer to one native object.
				this.m_spModelObserver = new global::ToolpathLatheCuttingDirectionObserver(this.m_pModelProxy);
			}

			public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

			protected virtual void raise_PropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
			{
				// Reading the event into a local before the null check means a concurrent
				// unsubscribe cannot clear the delegate between the check and the call.
				System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
				if (handler != null)
				{
					handler(sender, e);
				}
			}

			public virtual void RaisePropertyChanged(System.String propertyName)
			{
				this.raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}

			public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;

			protected virtual void raise_ErrorsChanged(System.Object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
			{
				System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.ErrorsChanged;
				if (handler != null)
				{
					handler(sender, e);
				}
			}

			public void RaiseErrorsChanged(System.String propertyName)
			{
				this.raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
			}

			/// <summary>
			/// The host model reports no validation errors to this view model.
			/// </summary>
			public virtual System.Boolean HasErrors { get; }

			System.String System.ComponentModel.IDataErrorInfo.Error
			{
				// Both IDataErrorInfo members always return an empty string, and GetErrors returns
				// null. HasErrors has no setter or initializer, so it remains false.
				get { return System.String.Empty; }
			}

			System.String System.ComponentModel.IDataErrorInfo.this[System.String propertyName]
			{
				get { return System.String.Empty; }
			}

			System.Collections.IEnumerable System.ComponentModel.INotifyDataErrorInfo.GetErrors(System.String propertyName)
			{
				return null;
			}

			/// <summary>
			/// The wrapped native model.
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			public global::IToolpathLatheCuttingDirection* RawNativeModel
			{
				get
				{
					// GetDirection reads the pointer from the handle's record. KeepAlive stops
					// this object, and so the handle, from being finalized until the read has
					// finished.
					global::IToolpathLatheCuttingDirection* model = this.m_spNativeModel.GetDirection();
					System.GC.KeepAlive(this);
					return model;
				}
			}

			/// <summary>
			/// Registers a property destroyer once.
			/// </summary>
			protected void RegisterPropertyDestroyer(System.Action destroyer)
			{
				// The invocation list is searched with delegate equality, meaning the same target
				// and method. A destroyer that is already present is skipped, so each one runs
				// once at most.
				if (this.m_PropertyDestroyer == null || System.Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				{
					this.m_PropertyDestroyer = (System.Action)System.Delegate.Combine(this.m_PropertyDestroyer, destroyer);
				}
				System.GC.KeepAlive(this);
			}

			/// <summary>
			/// Runs the registered property destroyers once, while the native model is still held.
			/// </summary>
			private void DisposeManagedState()
			{
				if (!this.m_IsDisposed)
				{
					// The guard is set first, so repeated Dispose calls do not run the destroyers
					// again. A destroyer that throws stops the later ones, but the outer finally
					// blocks still free the native records.
					this.m_IsDisposed = true;
					if (this.m_PropertyDestroyer != null)
					{
						this.m_PropertyDestroyer();
					}
					this.m_PropertyDestroyer = null;
				}
			}

			protected virtual void Dispose(System.Boolean disposing)
			{
				// On the finalizer path nothing is released here; each handle's own finalizer
				// deletes its record.
				if (disposing)
				{
					try
					{
						this.DisposeManagedState();
					}
					finally
					{
						try
						{
							// The model handle is disposed in the inner finally, so it is freed
							// even if observer disposal throws.
							this.m_spModelObserver.Dispose();
						}
						finally
						{
							this.m_spNativeModel.Dispose();
						}
					}
				}
			}

			public void Dispose()
			{
				this.Dispose(true);
				System.GC.SuppressFinalize(this);
				System.GC.KeepAlive(this);
			}
		}
	}
}
