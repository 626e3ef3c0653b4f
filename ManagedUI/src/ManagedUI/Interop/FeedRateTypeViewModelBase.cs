/*
 * Abstract feed rate layer over NativeModelViewModelBase. It carries the editable enum value, its
 * state flags, the standard and recent value lists, and two native values observers on the model
 * proxy. Derived classes convert native value pointers into list entries through the two abstract
 * hooks. Construction depends on the base having set m_pModelProxy first. Disposal depends on the
 * observers' native side being released while their records still exist.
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
	/// The debugger shows the DebuggerDisplay string, unquoted because of nq.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract class FeedRateTypeViewModelBase : NativeModelViewModelBase, IDisposable
	{
		/// <summary>
		/// Guards ReleaseValueObservers; the base and the derived class each keep their own flag.
		/// </summary>
		bool m_IsDisposed;
		ICommand m_EnterKeyCommand;

		[Category("EditableValue")]
		[DisplayName("EnterKeyCommand")]
		public ICommand EnterKeyCommand
		{
			get { return m_EnterKeyCommand; }
		}

		/// <summary>
		/// Invoked from the base ReleaseModel, before the model observer and model are released.
		/// Listeners see the property turn null, and only then is the old command disposed, if it
		/// is disposable.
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

		[Category("EditableValue")]
		[DisplayName("DeleteCommand")]
		public ICommand DeleteCommand
		{
			get { return m_DeleteCommand; }
		}
		BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.FeedRateType m_Value;

		[Category("EditableValue")]
		public virtual ToolpathLatheLeadViewModel.FeedRateType Value { get { return m_Value; } set { m_Value = value; } }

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

		ObservableCollection<BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.FeedRateType> m_StandardValues;

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> StandardValues
		{
			get { return m_StandardValues; }
			// Assigning a new list raises no PropertyChanged.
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

		ObservableCollection<BriraTro.ViewModels.Toolpath.ToolpathLatheLeadViewModel.FeedRateType> m_RecentValues;

		[Category("EditableValue")]
		public ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> RecentValues
		{
			get { return m_RecentValues; }
			set { m_RecentValues = value; }
		}


		protected virtual string DebuggerDisplay
		{
			get
			{
				// A number with no matching name shows as its digits, for example "{7}".
				string ret = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return ret;
			}
		}
		/// <summary>
		/// In FeedRateTypeViewModel both hooks read the native value as the enum's number.
		/// </summary>
		abstract protected unsafe void AddCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> collection, NativeLayout.FeedRateValuePointer* spValue);
		abstract protected unsafe void RemoveCollectionValue(ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType> collection, NativeLayout.FeedRateValuePointer* spValue);
		/// <summary>
		/// Each wrapper owns a record created on the model proxy; the records are deleted only
		/// after base.Dispose.
		/// </summary>
		readonly FeedRateTypeValuesObserver m_spStandardValuesObserver;
		readonly FeedRateTypeValuesObserver m_spRecentValuesObserver;

		/// <summary>
		/// Attaches the standard and recent values observers to the model's proxy; Dispose
		/// releases them after the base.
		/// </summary>
		protected unsafe FeedRateTypeViewModelBase(IToolpathLatheLead.IEditableFeedRateType* pNativeModel) : base(pNativeModel)
		{
			// m_pModelProxy is assigned in the base constructor, which runs before this body.
			m_spStandardValuesObserver = new FeedRateTypeValuesObserver(m_pModelProxy);
			m_spRecentValuesObserver = new FeedRateTypeValuesObserver(m_pModelProxy);
			m_StandardValues = new ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType>();
			m_RecentValues = new ObservableCollection<ToolpathLatheLeadViewModel.FeedRateType>();
			// The enter key command has no callback here; the host's editor answers it.
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		unsafe void ReleaseValueObservers()
		{
			// A second Dispose returns here, so the native release calls run at most once.
			if (m_IsDisposed)
				return;
			// The release uses the inner observer pointer read from the record, and then reset
			// acts on the record; standard goes first, then recent.
			NativeMethods.ReleaseFeedRateValueObserver(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			NativeMethods.ReleaseFeedRateValueObserver(m_spRecentValuesObserver.op_MemberSelection());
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
					// Order: the value observers, then the base (its property destroyers, the model
					// observer and the model), then the recent and standard observer wrappers. Each step sits
					// in a finally block so a throw does not skip the rest.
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
					// On the finalizer path the observer wrappers are left alone here, and the
					// base Dispose acts only when disposing is true.
					base.Dispose(false);
				}
			}
		}
	}
}
