/*
 * Connects a native cut-depth method model to a WPF-style editor view model. Three sealed handles
 * each own one native record, made through NativeMethods and deleted on Dispose; two expose a
 * pointer stored at their record's start. EditableCutDepthMethodBase holds the model handle and an
 * observer and provides change and error events plus a property destroyer registry.
 * EditableValueViewModelBase2 adds the value, standard and recent lists and two value observers;
 * AssignableCutDepthMethodViewModel sets the value from a string command. Disposal runs value
 * observers, then destroyers, then model observer and model.
 */
using BriraTro.ViewModels;
using NativeLayout;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

public sealed partial class CutDepthMethodHandle : IDisposable
{
	/// <summary>
	/// Points at the native record made in the constructor, whose first field is the model pointer.
	/// DestroyHandle sets it to null after deleting the record.
	/// </summary>
	unsafe private CutDepthMethodNative* pPtr;

	unsafe public CutDepthMethodHandle(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* model)
	{
		// The model is handed to NativeMethods as its IObservableModelProxy base pointer, the same
		// cast EditableCutDepthMethodBase makes for its observer.
		this.pPtr = (CutDepthMethodNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	unsafe private void DestroyHandle() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void FinalizeHandle() { this.DestroyHandle(); }

	unsafe public IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* GetPointer()
	{
		// Reads the model pointer out of the record's first field. GC.KeepAlive keeps this handle
		// reachable until that read has finished.
		IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* result = *(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	/// <summary>
	/// Returns exactly what GetPointer returns.
	/// </summary>
	unsafe public IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* op_MemberSelection()
	{
		IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* result = *(IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	unsafe public void reset()
	{
		// Works on the record in place and leaves pPtr set, so a later Dispose still deletes the
		// record.
		BriraTro_PInvokeLoader.CutDepthMethodHandle_reset(this.pPtr);
		GC.KeepAlive(this);
	}
	/// <summary>
	/// With disposing set, DestroyHandle deletes the record; from the finalizer, FinalizeHandle
	/// does the same.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose (bool disposing)
	{
		if (disposing) {
			this.DestroyHandle ();
		} else {
			this.FinalizeHandle ();
		}
	}
	/// <summary>
	/// Deletes the record first, then suppresses finalization, which has nothing left to release.
	/// KeepAlive holds the handle until both calls finish.
	/// </summary>
	public void Dispose ()
	{
		Dispose (true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class CutDepthMethodObserverHandle : IDisposable
{
	/// <summary>
	/// Observer record attached to a model proxy. Unlike the model handle, it has no pointer
	/// accessor: it is only created, reset and deleted.
	/// </summary>
	unsafe private CutDepthMethodObserverRecord* pPtr;

	unsafe public CutDepthMethodObserverHandle(IObservableModelProxy* proxy)
	{
		this.pPtr = (CutDepthMethodObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe private void DestroyHandle() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void FinalizeHandle() { this.DestroyHandle(); }

	unsafe public void reset()
	{
		BriraTro_PInvokeLoader.CutDepthMethodObserverHandle_reset(this.pPtr);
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

public sealed partial class ValuesObserverHandle : IDisposable
{
	unsafe private ValuesObserverRecord* pPtr;

	unsafe public ValuesObserverHandle(IObservableModelProxy* proxy)
	{
		this.pPtr = (ValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe private void DestroyHandle() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
	private void FinalizeHandle() { this.DestroyHandle(); }

	/// <summary>
	/// Reads the record's first field as the native values collection. EditableValueViewModelBase2
	/// passes it to ReleaseValuesObserver before resetting this handle.
	/// </summary>
	unsafe public ManagedUI.Interop.ValuesCollectionNative* op_MemberSelection()
	{
		ManagedUI.Interop.ValuesCollectionNative* result = *(ManagedUI.Interop.ValuesCollectionNative**)pPtr;
		GC.KeepAlive(this);
		return result;
	}
	unsafe public void reset()
	{
		BriraTro_PInvokeLoader.ValuesObserverHandle_reset(this.pPtr);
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
	public partial class EditableCutDepthMethodBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;
		/// <summary>
		/// Backing delegate for PropertyChanged. The add and remove accessors lock the instance
		/// through MethodImplOptions.Synchronized, so two threads subscribing at once cannot
		/// overwrite each other's change.
		/// </summary>
		private PropertyChangedEventHandler m_PropertyChanged;
		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
		/// <summary>
		/// Created first in the constructor and disposed last, so the model stays held while the
		/// observer and the destroyers are released.
		/// </summary>
		protected readonly global::CutDepthMethodHandle m_spNativeModel;
		protected unsafe global::IObservableModelProxy* m_pModelProxy;
		protected bool m_InPropertyDestroyer;
		private readonly global::CutDepthMethodObserverHandle m_spModelObserver;
		private bool m_IsDisposed;
		/// <summary>
		/// Multicast delegate of destroyers, invoked in the order they were registered and set to
		/// null after its single run in ReleaseModel.
		/// </summary>
		private Action m_PropertyDestroyer;

		/// <summary>
		/// Takes a counted reference to the host's model and attaches an observer to its proxy;
		/// Dispose releases both.
		/// </summary>
		public unsafe EditableCutDepthMethodBase(global::IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* pNativeModel)
		{
			m_spNativeModel = new global::CutDepthMethodHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_pModelProxy = (global::IObservableModelProxy*)pNativeModel;
			m_spModelObserver = new global::CutDepthMethodObserverHandle(m_pModelProxy);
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
			// Copying to a local means a handler removed between the null check and the call
			// cannot leave a null delegate to invoke.
			PropertyChangedEventHandler handler = m_PropertyChanged;
			if (handler != null)
				handler(sender, e);
		}
		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors { get; }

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
		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		public bool IsInvalid { get; }

		string IDataErrorInfo.Error
		{
			// An empty string tells IDataErrorInfo consumers there is no error, both for the
			// object and for every property name.
			get { return string.Empty; }
		}

		string IDataErrorInfo.this[string propertyName]
		{
			get { return string.Empty; }
		}

		System.Collections.IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
		{
			// Returns no error list for any property name.
			return null;
		}

		[Browsable(false)]
		public unsafe global::IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* RawNativeModel
		{
			get
			{
				// Valid only before Dispose: the handle reads through its record pointer, which
				// Dispose sets to null.
				global::IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* result = m_spNativeModel.GetPointer();
				GC.KeepAlive(this);
				return result;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Delegates compare equal when target and method match, so registering the same method
			// on the same instance twice adds it once. On the first call the list is null and the
			// lookup is skipped.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
				m_PropertyDestroyer += destroyer;
		}

		/// <summary>
		/// Runs the registered property destroyers once, while the native model is still held.
		/// </summary>
		private void ReleaseModel()
		{
			// The flag makes a second Dispose skip the destroyers. If a destroyer throws, the ones
			// after it do not run, but the flag is already set and Dispose's finally blocks still
			// release both handles.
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
			if (disposing)
			{
				try
				{
					// The property destroyers run first, while both handles are still valid.
					ReleaseModel();
				}
				finally
				{
					try
					{
						// The observer is released before the model handle, the reverse of
						// construction order. The inner finally deletes the model record even if
						// the observer release throws.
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

	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class EditableValueViewModelBase2 : EditableCutDepthMethodBase, IDisposable
	{
		private bool m_IsDisposed;
		private ICommand m_EnterKeyCommand;
		private ICommand m_DeleteCommand;
		/// <summary>
		/// Backing field for this class's Value. AssignableCutDepthMethodViewModel overrides Value
		/// with its own auto-property, so reads and writes through that class do not touch this
		/// field.
		/// </summary>
		private ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod m_Value;
		private ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> m_StandardValues;
		private ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> m_RecentValues;
		private readonly global::ValuesObserverHandle m_spStandardValuesObserver;
		private readonly global::ValuesObserverHandle m_spRecentValuesObserver;

		protected unsafe EditableValueViewModelBase2(global::IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* pNativeModel) : base(pNativeModel)
		{
			// Both value observers attach to the same proxy as the base's model observer. They can
			// only be built here because the base constructor has already set m_pModelProxy.
			m_spStandardValuesObserver = new global::ValuesObserverHandle(m_pModelProxy);
			m_spRecentValuesObserver = new global::ValuesObserverHandle(m_pModelProxy);
			m_StandardValues = new ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod>();
			m_RecentValues = new ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod>();
			// The enter key and delete commands have no callbacks here; the host's editor answers them.
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Derived classes decide how a native value is read into the enum when it is added to or
		/// removed from a list.
		/// </summary>
		protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> collection, ValueNative* spValue);
		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> collection, ValueNative* spValue);

		private unsafe void ReleaseValueObservers()
		{
			// Returns early on a second call, so ReleaseValuesObserver and reset run once per
			// instance.
			if (m_IsDisposed)
				return;
			// Each observer's collection is released through the loader before its handle is
			// reset: the standard list first, then the recent one.
			BriraTro_PInvokeLoader.ReleaseValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			BriraTro_PInvokeLoader.ReleaseValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
			}
		}

		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public ICommand EnterKeyCommand
		{
			get
			{
				return m_EnterKeyCommand;
			}
		}
		private void DestroyEnterKeyCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand command = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");
			var disposable = command as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		[DisplayName("DeleteCommand")]
		[Category("EditableValue")]
		public ICommand DeleteCommand
		{
			get
			{
				return m_DeleteCommand;
			}
		}

		[Category("EditableValue")]
		public virtual ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

		[Category("EditableValue")]
		public bool IsEnabled { get; set; }

		[Category("EditableValue")]
		public bool IsReadOnly { get; set; }

		[Category("EditableValue")]
		public bool IsHardLocked { get; set; }

		[Category("EditableValue")]
		public bool IsSoftLocked { get; set; }

		[Category("EditableValue")]
		public bool HasSyntaxError { get; set; }

		[Category("EditableValue")]
		public bool HasValue { get; set; }

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> StandardValues
		{
			get
			{
				return m_StandardValues;
			}
			set
			{
				m_StandardValues = value;
			}
		}

		[Category("EditableValue")]
		public bool UseRecentValues { get; set; }

		[Category("EditableValue")]
		public bool CanRemoveRecentValues { get; set; }

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod> RecentValues
		{
			get
			{
				return m_RecentValues;
			}
			set
			{
				m_RecentValues = value;
			}
		}

		protected virtual string DebuggerDisplay
		{
			get
			{
				// Reads Value through the virtual property, so in
				// AssignableCutDepthMethodViewModel it shows the overridden value, for example
				// {Depth}.
				return "{" + Value.ToString() + "}";
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Value observers are released first, while the base still holds the model.
					// The base then runs the destroyers and drops its handles, and only then are
					// the two value observer records deleted, recent before standard.
					ReleaseValueObservers();
				}
				finally
				{
					try
					{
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
							m_spStandardValuesObserver.Dispose();
						}
					}
				}
			}
			else
			{
				// On the finalizer path nothing of this class is released; the call goes straight
				// to the base.
				base.Dispose(false);
			}
		}
	}

	public abstract class AssignableCutDepthMethodViewModel : EditableValueViewModelBase2
	{
		private bool m_IsDisposed;
		private ICommand m_AssignValueCommand;

		protected unsafe AssignableCutDepthMethodViewModel(global::IToolpathLatheThreadCustomRoughMotionControl.IEditableCutDepthMethod* pNativeModel) : base(pNativeModel)
		{
			// RelayCommand<string> passes the command parameter straight to OnAssignValueCommand.
			m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
			// Registered after EditableValueViewModelBase2's destroyer, so at disposal the enter
			// key destroyer runs first and this one second.
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}

		[DisplayName("AssignValueCommand")]
		[Browsable(false)]
		public ICommand AssignValueCommand
		{
			get
			{
				return m_AssignValueCommand;
			}
		}
		private void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand command = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");
			var disposable = command as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		public override ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod Value { get; set; }

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse is case-sensitive and accepts names or numbers, so "Depth" and "1" both
			// give Depth. An unknown name throws ArgumentException and null throws
			// ArgumentNullException, while "5" parses to an unnamed value.
			Value = (ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod)Enum.Parse(typeof(ToolpathLatheThreadCustomRoughMotionControlViewModel.CutDepthMethod), value);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Only marks this level disposed. The destroyers, including the assign
					// command's, run further down the chain that the finally reaches.
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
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
					base.Dispose(false);
				}
			}
		}
	}
}
