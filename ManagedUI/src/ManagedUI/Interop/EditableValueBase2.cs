/*
 * Wraps a native observable value list in a bindable object for editing one enumeration value,
 * with commands, state flags, a current value, and lists of standard and recent values. The two
 * observer handles are the link to native code. DestructorInternal detaches both handles and then
 * resets them. Dispose then disposes both handles, even if an earlier step throws. Derived classes
 * supply the native-to-managed conversion through AddCollectionValue and RemoveCollectionValue.
 * EnumValueEditor does this by reading the native value as the enum itself.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using CNCSoftware.MVVM;
using ManagedUI.Interop;
using BriraTro.ViewModels.Toolpath.BAxis;

namespace ManagedUI.Interop
{
	/// <summary>Provides a base class for editable enumeration values.</summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class EditableValueBase2 : ObservableObjectBase, IDisposable
	{
		/// <summary>
		/// Guards DestructorInternal so that the observers are detached at most once. A second call
		/// returns at once.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_EnterKeyCommand;

		private ICommand m_DeleteCommand;

		/// <summary>
		/// Backs the base Value only. EnumValueEditor overrides Value with its own storage, so
		/// there this field is never read through Value.
		/// </summary>
		private ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType m_Value;

		private ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> m_StandardValues;

		private ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> m_RecentValues;

		/// <summary>
		/// Wraps the native observer of the standard value list. DestructorInternal detaches and
		/// resets it, and Dispose then disposes it.
		/// </summary>
		private readonly global::ValueObserverHandle m_spStandardValuesObserver;

		private readonly global::ValueObserverHandle m_spRecentValuesObserver;

		/// <summary>
		/// Converts one native value and adds it to the given collection. The pointer is only read
		/// during the call.
		/// </summary>
		protected abstract unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> collection, NativeLayout.NativeMaxInsertDepthTypeValue* spValue);

		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> collection, NativeLayout.NativeMaxInsertDepthTypeValue* spValue);

		/// <summary>
		/// Runs only when disposing explicitly. It never runs from the finalizer path.
		/// </summary>
		private unsafe void DestructorInternal()
		{
			if (m_IsDisposed)
				return;
			// Detaching uses the observer pointer, so it must come before reset() on the same
			// handle.
			Module1.DetachMaxInsertDepthTypeValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			Module1.DetachMaxInsertDepthTypeValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
			}
		}

		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public ICommand EnterKeyCommand => m_EnterKeyCommand;

		/// <summary>
		/// The field is cleared and PropertyChanged is raised before the old command is disposed.
		/// Bindings therefore read null instead of a disposed command.
		/// </summary>
		private void DestroyEnterKeyCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand enterKeyCommand = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");
			if (enterKeyCommand is IDisposable disposable)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		[Category("EditableValue")]
		[DisplayName("DeleteCommand")]
		public ICommand DeleteCommand => m_DeleteCommand;

		/// <summary>
		/// Neither accessor raises PropertyChanged. Bound views only see a new value if something
		/// else raises the notification.
		/// </summary>
		[Category("EditableValue")]
		public virtual BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		[Category("EditableValue")]
		public bool IsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsHardLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsSoftLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasSyntaxError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> StandardValues
		{
			get { return m_StandardValues; }
			set { m_StandardValues = value; }
		}

		[Category("EditableValue")]
		public bool UseRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool CanRemoveRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> RecentValues
		{
			get { return m_RecentValues; }
			set { m_RecentValues = value; }
		}

		/// <summary>
		/// Uses the virtual Value, so a derived override is shown. A defined enum member shows as
		/// its name in braces. An undefined number such as 7 shows as "{7}".
		/// </summary>
		protected virtual string DebuggerDisplay => "{" + Value.ToString() + "}";

		/// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Each nested finally makes the later steps run even if an earlier one throws. The
			// order is: detach the observers, run the base cleanup, dispose the recent-values
			// handle, then dispose the standard-values handle.
			if (disposing)
			{
				try
				{
					DestructorInternal();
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
				return;
			}
			// The finalizer path touches no handles and only defers to the base.
			base.Dispose(false);
		}
	}

	/// <summary>Editable value for the insert depth mode.</summary>
	public class EnumValueEditor
		: EditableValueBase2
	{
		/// <summary>
		/// Separate from the base flag of the same name. It is set only by this class's Dispose.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_AssignValueCommand;

		[DisplayName("AssignValueCommand")]
		[Browsable(false)]
		public ICommand AssignValueCommand => m_AssignValueCommand;

		private void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand assignValueCommand = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");
			if (assignValueCommand is IDisposable disposable)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// This auto-property replaces the base m_Value storage for this editor.
		/// </summary>
		public override BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType Value
		{
			get;
			set;
		}

		// The native value holds the enum's number.
		protected override unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> collection, NativeLayout.NativeMaxInsertDepthTypeValue* spValue)
		{
			// Copies the enum value from the native record and appends it, so duplicates are kept.
			collection.Add(*(ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType*)spValue);
		}

		protected override unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType> collection, NativeLayout.NativeMaxInsertDepthTypeValue* spValue)
		{
			// ObservableCollection.Remove drops only the first equal item. It does nothing if the
			// value is absent.
			collection.Remove(*(ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType*)spValue);
		}

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse is case-sensitive and accepts a member name or a number. "3" parses to 3
			// even if no member has that value. A null string or an unknown name throws.
			Value = (BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType)Enum.Parse(typeof(BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisAdvancedMotionControlViewModel.MaxInsertDepthType), value);
			GC.KeepAlive(this);
		}

		/// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					// In finally, so the base observers are released even if the flag update
					// throws.
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}
