/*
 * Abstract view-model layer for an editable contour modification value, built on
 * ContourNativeModelViewModelBase. It adds the editable value, its state flags, the standard and
 * recent value lists and two native value observers. The constructor attaches both observers to
 * the proxy the base set up, and derived classes supply the hooks that turn a native value pointer
 * into a list entry. On Dispose the observers' native side is released first, then the base tears
 * down its commands, observer and model, and only then are the observer wrappers deleted.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using ZalvoBex.ViewModels;
using System.Collections.ObjectModel;
using BriraTro.ViewModels.Toolpath;

namespace ManagedUI.Interop
{
	/// <summary>
	/// Shows the DebuggerDisplay property below in the debugger; nq drops the surrounding quotes.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class ContourModificationViewModelBase : ContourNativeModelViewModelBase, IDisposable
	{
		/// <summary>
		/// Set by ReleaseValueObservers; this is separate from the base class's private flag of the
		/// same name.
		/// </summary>
		bool m_IsDisposed;
		ICommand m_EnterKeyCommand;

		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public ICommand EnterKeyCommand
		{
			get { return m_EnterKeyCommand; }
		}

		/// <summary>
		/// Run once by the base's ReleaseModel during Dispose. The field is cleared before
		/// PropertyChanged so listeners read null, and then the old command is disposed if it
		/// implements IDisposable.
		/// </summary>
		void DestroyEnterKeyCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var command = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");
			if (command as IDisposable != null)
			{
				((IDisposable)command).Dispose();
			}
			GC.KeepAlive(this);
		}
		ICommand m_DeleteCommand;

		[DisplayName("DeleteCommand")]
		[Category("EditableValue")]
		public ICommand DeleteCommand
		{
			get { return m_DeleteCommand; }
		}
		BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.ContourModificationType m_Value;

		[Category("EditableValue")]
		public virtual ToolpathLatheLeadViewModel.ContourModificationType Value { get { return m_Value; } set { m_Value = value; } }

		[Category("EditableValue")]
		public bool IsEnabled
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsReadOnly
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsHardLocked
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool IsSoftLocked
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasSyntaxError
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool HasValue
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		ObservableCollection<BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.ContourModificationType> m_StandardValues;

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> StandardValues
		{
			get { return m_StandardValues; }
			// Replaces the list instance without raising PropertyChanged.
			set { m_StandardValues = value; }
		}

		[Category("EditableValue")]
		public bool UseRecentValues
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		[Category("EditableValue")]
		public bool CanRemoveRecentValues
		{
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get;
			[param: MarshalAsAttribute(UnmanagedType.U1)]
			set;
		}

		ObservableCollection<BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.ContourModificationType> m_RecentValues;

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> RecentValues
		{
			get { return m_RecentValues; }
			set { m_RecentValues = value; }
		}


		protected virtual string DebuggerDisplay
		{
			get
			{
				// ToString gives the member name, or the number when no name matches.
				string ret = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return ret;
			}
		}
		/// <summary>
		/// Derived classes decide how the native value at spValue becomes, or matches, a list
		/// entry.
		/// </summary>
		abstract protected unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> collection, NativeLayout.ContourValuePointer* spValue);
		abstract protected unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType> collection, NativeLayout.ContourValuePointer* spValue);
		/// <summary>
		/// Each wrapper owns its own record on the same proxy. The pair is released in
		/// ReleaseValueObservers and deleted after base.Dispose.
		/// </summary>
		readonly NativeContourValueObserver m_spStandardValuesObserver;
		readonly NativeContourValueObserver m_spRecentValuesObserver;

		/// <summary>
		/// Attaches the standard and recent values observers to the model's proxy; Dispose
		/// releases them after the base.
		/// </summary>
		protected unsafe ContourModificationViewModelBase(IToolpathLatheLead.IEditableContourModificationType* pNativeModel) : base(pNativeModel)
		{
			// m_pModelProxy is already set by the base constructor, so these observers attach to
			// the same proxy as the model observer.
			m_spStandardValuesObserver = new NativeContourValueObserver(m_pModelProxy);
			m_spRecentValuesObserver = new NativeContourValueObserver(m_pModelProxy);
			m_StandardValues = new ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType>();
			m_RecentValues = new ObservableCollection<ToolpathLatheLeadViewModel.ContourModificationType>();
			// The enter key command has no callback here; the host's editor answers it.
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Runs standard first, then recent: each inner native observer is released before its
		/// record is reset. The early return makes a second Dispose skip both native calls.
		/// </summary>
		unsafe void ReleaseValueObservers()
		{
			if (m_IsDisposed)
				return;
			NativeMethods.ReleaseContourValueObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			NativeMethods.ReleaseContourValueObserver(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();
			if (!m_IsDisposed)
			{
				m_IsDisposed = true;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The release reads each record through op_MemberSelection, so it has to come
					// before the wrappers' Dispose deletes those records.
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
					// On the finalizer path no observer is touched here, and the base
					// Dispose(false) does nothing.
					base.Dispose(false);
				}
			}
		}
	}
}
