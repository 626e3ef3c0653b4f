using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using MCCoreBase.ViewModels.Chaining;
using BriraTro.ViewModels.Toolpath;
using BriraTro.ViewModels.Toolpath.BAxis;
using ManagedUI.Interop;
using Std = System.Runtime.InteropServices.ComTypes;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace ManagedUI.Interop
{
	/// <remarks>
	/// A base class with default implementation for the editable compensation direction native model.
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class NativeViewModelBase3 : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		protected readonly global::CompensationDirectionHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		readonly global::CompensationDirectionObserver m_spModelObserver;

		bool m_IsDisposed;

		System.Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's editable value and attaches an observer to its
		/// proxy; Dispose releases both.
		/// </summary>
		public unsafe NativeViewModelBase3(global::IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* pNativeModel)
		{
			m_spNativeModel = new global::CompensationDirectionHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new global::CompensationDirectionObserver(m_pModelProxy);
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[SpecialName]
		protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Copying the event into a local first means a handler that unsubscribes on another
			// thread between the null check and the call cannot cause a null reference.
			var handler = PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// The sender is always this view-model, so bindings see the change as coming from the
		/// object they are bound to.
		/// </summary>
		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Gets a value indicating whether the view-model has errors.
		/// </summary>
		public virtual bool HasErrors { get; }

		/// <summary>
		/// Occurs when the errors have been checked.
		/// </summary>
		public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
		{
			// Same local copy as for PropertyChanged, so the null check and the invocation see the
			// same delegate list.
			var handler = ErrorsChanged;
			if (handler != null)
				handler(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Gets the indication that object is in an invalid state.
		/// </summary>
		public bool IsInvalid { get; }

		string IDataErrorInfo.Error => string.Empty;

		string IDataErrorInfo.this[string propertyName] => string.Empty;

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			return null;
		}

		/// <summary>
		/// Gets the exact instance of the native interface referenced by the view-model.
		/// </summary>
		[Browsable(false)]
		public unsafe global::IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* RawNativeModel { get { var r = m_spNativeModel.@get(); GC.KeepAlive(this); return r; } }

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
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		void ReleaseModel()
		{
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
				m_PropertyDestroyer?.Invoke();
				m_PropertyDestroyer = null;
			}
		}

		/// <summary>
		/// Releases the resources used by the <see cref="ManagedUI.Interop.NativeViewModelBase3" /> class.
		/// </summary>
		/// <param name="disposing">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the observers and the native handle; the finalizer
			// path does nothing here because those members may already be finalized.
			if (disposing)
			{
				// The property destroyers run before the observer and the native handle are
				// disposed, while the model they read is still held.
				try
				{
					ReleaseModel();
				}
				finally
				{
					// The nested finally blocks make sure the native model handle is released even
					// if disposing the observer throws.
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

		/// <summary>
		/// Releases resources.
		/// </summary>
		public void Dispose()
		{
			// Finalization is suppressed after Dispose(true), so the native handles are never
			// released a second time by the finalizer.
			Dispose(true);
			GC.SuppressFinalize(this);
			// Keeps this object reachable until Dispose has finished, so the finalizer cannot run
			// while the native calls above are still in progress.
			GC.KeepAlive(this);
		}
	}
}

namespace ManagedUI.Interop
{
	[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class CollectionValueViewModelBase : NativeViewModelBase3, IDisposable
	{
		/// <summary>
		/// This flag is separate from the one in the base class; each level of the hierarchy tracks
		/// its own disposal.
		/// </summary>
		bool m_IsDisposed;
		System.Windows.Input.ICommand m_EnterKeyCommand;
		System.Windows.Input.ICommand m_DeleteCommand;
		BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection m_Value;
		System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> m_StandardValues;
		System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> m_RecentValues;
		readonly NativeStandardObserver m_spStandardValuesObserver;
		readonly NativeStandardObserver m_spRecentValuesObserver;

		/// <summary>
		/// Attaches an observer for the standard and for the recent values to the host's editable
		/// value; Dispose detaches both.
		/// </summary>
		protected unsafe CollectionValueViewModelBase(global::IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* pNativeModel)
			: base(pNativeModel)
		{
			m_spStandardValuesObserver = new NativeStandardObserver(m_pModelProxy);
			m_spRecentValuesObserver = new NativeStandardObserver(m_pModelProxy);
			m_StandardValues = new ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection>();
			m_RecentValues = new ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection>();
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		protected abstract unsafe void AddCollectionValue(ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> collection, NativeLayout.NativeCompensationDirectionValue* spValue);

		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> collection, NativeLayout.NativeCompensationDirectionValue* spValue);

		/// <summary>
		/// Each observer is first detached from the native value list and then reset; doing it in
		/// this order means the list never calls back through an observer that has already been
		/// cleared.
		/// </summary>
		unsafe void ReleaseObservers()
		{
			if (m_IsDisposed)
				return;
			Module1.DetachValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			Module1.DetachValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();

			// Cleanup on dispose
			if (!m_IsDisposed)
				m_IsDisposed = true;
		}

		/// <summary>
		/// Command which forces a value, in case of enum, it has to be serialized.
		/// </summary>
		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public System.Windows.Input.ICommand EnterKeyCommand { get { return m_EnterKeyCommand; } }

		/// <summary>
		/// The field is cleared and the change is raised before the old command is disposed, so
		/// bindings release it first and never read a disposed command.
		/// </summary>
		void DestroyEnterKeyCommandProperty()
		{
			// Marks that a property destroyer is running; the flag is set here and is not cleared
			// in this method.
			m_InPropertyDestroyer = true;
			var oldValue = m_EnterKeyCommand;

			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");

			// A command is disposed only if it implements IDisposable; other commands are simply
			// dropped.
			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command which sets value to be empty.
		/// </summary>
		[DisplayName("DeleteCommand")]
		[Category("EditableValue")]
		public System.Windows.Input.ICommand DeleteCommand { get { return m_DeleteCommand; } }

		/// <summary>
		/// Gets or sets a value.
		/// </summary>
		[Category("EditableValue")]
		public virtual BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection Value { get { return m_Value; } set { m_Value = value;  } }

		/// <summary>
		/// Gets and sets a value indicating that the control is available for editing.
		/// </summary>
		[Category("EditableValue")]
		public bool IsEnabled { get; set; }

		/// <summary>
		/// Gets and sets a value indicating that the control is editable.
		/// </summary>
		[Category("EditableValue")]
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// Gets and sets a value indicating whether ctrl mask to true for readonly mode.
		/// </summary>
		[Category("EditableValue")]
		public bool IsHardLocked { get; set; }

		/// <summary>
		/// Gets and sets a value indicating whether ctrl mask to true for edit ctrl.
		/// </summary>
		[Category("EditableValue")]
		public bool IsSoftLocked { get; set; }

		/// <summary>
		/// Gets and sets the control has syntax error.
		/// </summary>
		[Category("EditableValue")]
		public bool HasSyntaxError { get; set; }

		/// <summary>
		/// Gets and set the editable control has value.
		/// </summary>
		[Category("EditableValue")]
		public bool HasValue { get; set; }

		/// <summary>
		/// Gets a collection of standard values.
		/// </summary>
		[Category("EditableValue")]
		public ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> StandardValues { get { return m_StandardValues;  } set { m_StandardValues = value;  } }

		/// <summary>
		/// Gets and sets a value indicating whether a list of recently used values is included.
		/// </summary>
		[Category("EditableValue")]
		public bool UseRecentValues { get; set; }

		/// <summary>
		/// Gets and sets a value indicating whether the recent values can be removed.
		/// </summary>
		[Category("EditableValue")]
		public bool CanRemoveRecentValues { get; set; }

		/// <summary>
		/// Gets or sets a recently used collection of standard values.
		/// </summary>
		[Category("EditableValue")]
		public ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection> RecentValues { get { return m_RecentValues;  } set { m_RecentValues = value;  } }

		/// <summary>
		/// Debugger display text is the enum name in braces, so Left shows as {Left}.
		/// </summary>
		protected virtual string DebuggerDisplay {
			get {
				// Value is an enum, so ToString gives the member name, or the number if the value
				// is not a defined member.
				var aConvertedValue = Value.ToString();

				{
					var r =  "{" + aConvertedValue + "}";
					// Keeps the view-model alive until the string is built, because the debugger
					// can evaluate this while the object is otherwise unreferenced.
					GC.KeepAlive(this);
					return r; 
				}
			}
		}

		/// <summary>
		/// Releases the resources used by the <see cref="ManagedUI.Interop.CollectionValueViewModelBase" /> class.
		/// </summary>
		/// <param name="disposing">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// For an explicit Dispose the value observers are released first, then the base class,
			// and last the observer wrappers themselves; each step runs even if an earlier one
			// throws.
			if (disposing)
			{
				try
				{
					ReleaseObservers();
				}
				finally
				{
					try
					{
						// The base class is disposed before the two observer wrappers, so its
						// model observers are reset while the value observers are already
						// detached.
						base.Dispose(true);
					}
					finally
					{
						try
						{
							m_spRecentValuesObserver.Dispose();
						}
						finally
						{
							try
							{
								m_spStandardValuesObserver.Dispose();
							}
							finally
							{
							}
						}
					}
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					// On the finalizer path only the base class is called, and the base does
					// nothing for false.
					base.Dispose(disposing);
				}
			}
		}
	}

	public abstract class AssignableValueViewModel : CollectionValueViewModelBase
	{
		bool m_IsDisposed;
		System.Windows.Input.ICommand m_AssignValueCommand;

		protected unsafe AssignableValueViewModel(global::IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* pNativeModel)
			: base(pNativeModel)
		{
			m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}

		/// <summary>
		/// Only records that this level was disposed; it holds no resources of its own.
		/// </summary>
		void MarkDisposed()
		{
			// Cleanup on dispose
			if (!m_IsDisposed)
				m_IsDisposed = true;
		}

		/// <summary>
		/// Command which assigns a value given by its name.
		/// </summary>
		[Browsable(false)]
		[DisplayName("AssignValueCommand")]
		public System.Windows.Input.ICommand AssignValueCommand { get { return m_AssignValueCommand; } }

		void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_AssignValueCommand;

			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();
		}

		/// <summary>
		/// Gets or sets a value.
		/// </summary>
		public override BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection Value { get; set; }

		/// <summary>
		/// The value is parsed by member name and is case-sensitive; a name that is not a
		/// CompensationDirection member, or null, throws from Enum.Parse.
		/// </summary>
		void OnAssignValueCommand(string value)
		{
			// A numeric string such as "1" also parses, and gives Right.
			Value = (BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection)Enum.Parse(typeof(BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection), value);
		}

		/// <summary>
		/// Releases the resources used by the <see cref="ManagedUI.Interop.AssignableValueViewModel" /> class.
		/// </summary>
		/// <param name="disposing">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// The disposed flag is set before the base releases observers and handles; the base
			// still runs if marking fails.
			if (disposing)
			{
				try
				{
					MarkDisposed();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}

namespace ManagedUI.Interop
{
	public sealed partial class NativeStandardObserver
		: IDisposable
	{
		private unsafe NativeLayout.StandardValuesObserverRecord* pPtr;

		public unsafe NativeStandardObserver(global::IObservableModelProxy* proxy)
		{
			pPtr = (NativeLayout.StandardValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
		}

		unsafe void DisposeNative() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
		void FinalizeNative() { DisposeNative(); }

		/// <summary>
		/// Reads the observer pointer stored at the start of the native record; the record must
		/// still be allocated.
		/// </summary>
		[SpecialName]
		public unsafe NativeLayout.NativeValuesObserver* op_MemberSelection() => *(NativeLayout.NativeValuesObserver**)pPtr;

		public unsafe void reset() => Module1.ResetStandardObserver(pPtr);

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool disposing)
		{
			// Explicit disposal frees the native record directly, while the finalizer path goes
			// through FinalizeNative.
			if (disposing)
			{
				DisposeNative();
				return;
			}

			FinalizeNative();
		}

		/// <summary>Dispose the instance of NativeLayout.StandardValuesObserverRecord.</summary>
		public void Dispose()
		{
			// Suppressing finalization after an explicit dispose stops the native record from
			// being freed twice.
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
