/*
 * An abstract base for an editable tool angle value. On top of the host-model wrapper, it keeps
 * the current enum value, flags for enabling, locking, errors and recent-value use, and two
 * observable lists of standard and recent values. The constructor attaches two values observers to
 * the model proxy and starts both lists empty. Subclasses decide, through two abstract hooks, how
 * a host value enters or leaves a list. Disposal first detaches and resets both observers, then
 * runs the base teardown including the destroyers, and only then disposes the observer objects,
 * recent before standard.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Security;
using NativeLayout;
using BriraTro.ViewModels.Toolpath.BAxis;
using System.Windows.Input;

namespace ManagedUI.Interop;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract class ToolAngleEditableValueBase : NativeViewModelBase2, IDisposable
{
	/// <summary>
	/// Separate from the base class's private flag; it guards only ReleaseObservers.
	/// </summary>
	private bool m_IsDisposed;

	private ICommand m_EnterKeyCommand;

	private ICommand m_DeleteCommand;

	private BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod m_Value;

	/// <summary>
	/// Replaceable through StandardValues; the setter swaps the list without raising
	/// PropertyChanged.
	/// </summary>
	private ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> m_StandardValues;

	private ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> m_RecentValues;

	/// <summary>
	/// Each observer owns a native record on the model proxy; it is detached in ReleaseObservers
	/// and freed at the end of Dispose.
	/// </summary>
	private readonly ToolAngleValuesObserver m_spStandardValuesObserver;

	private readonly ToolAngleValuesObserver m_spRecentValuesObserver;

	/// <summary>
	/// Attaches an observer for the standard and for the recent values to the host's editable
	/// value; Dispose detaches both.
	/// </summary>
	protected unsafe ToolAngleEditableValueBase(global::IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* pNativeModel)
		: base(pNativeModel)
	{
		// Both observers need m_pModelProxy, which the base constructor has already set.
		m_spStandardValuesObserver = new ToolAngleValuesObserver(m_pModelProxy);
		m_spRecentValuesObserver = new ToolAngleValuesObserver(m_pModelProxy);
		m_StandardValues = new ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod>();
		m_RecentValues = new ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod>();
		// Registered here, so in any subclass this destroyer runs before the subclass's own
		// destroyers.
		RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
	}

	[Category("EditableValue")]
	[DisplayName("EnterKeyCommand")]
	public ICommand EnterKeyCommand => m_EnterKeyCommand;

	[Category("EditableValue")]
	[DisplayName("DeleteCommand")]
	public ICommand DeleteCommand => m_DeleteCommand;

	[Category("EditableValue")]
	public virtual BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod Value
	{
		get
		{
			return m_Value;
		}
		set
		{
			// A plain field store: it raises no PropertyChanged and writes nothing back to the
			// host.
			m_Value = value;
		}
	}

	/// <summary>
	/// This flag and the ones below are plain auto properties; setting them raises no notification.
	/// </summary>
	[Category("EditableValue")]
	public bool IsEnabled
	{
		// U1 marshals the bool as a single byte.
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
	public ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> StandardValues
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
	public ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> RecentValues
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

	/// <summary>
	/// With nq the debugger shows the braces and the enum name without quotes, for example {X} for
	/// a member named X.
	/// </summary>
	protected virtual string DebuggerDisplay => "{" + Value + "}";

	/// <summary>
	/// Subclasses turn the host value into an enum entry and add it to the given list;
	/// RemoveCollectionValue does the reverse.
	/// </summary>
	protected abstract unsafe void AddCollectionValue(ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> collection, NativeToolAngleControlMethodValue* spValue);

	protected abstract unsafe void RemoveCollectionValue(ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> collection, NativeToolAngleControlMethodValue* spValue);

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		// Only explicit disposal detaches the observers; with false, just the base runs.
		if (disposing)
		{
			try
			{
				// Observers are detached first, while the base still holds the model and proxy
				// they point at.
				ReleaseObservers();
			}
			finally
			{
				try
				{
					// The base teardown runs the destroyers and releases the model handles before
					// the observer objects themselves are disposed.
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
			base.Dispose(false);
		}
	}

	private unsafe void ReleaseObservers()
	{
		// Returns early on a second call, so detaching and resetting happen once.
		if (m_IsDisposed)
			return;
		// Each observer's target is detached from the host before its record is reset: standard
		// first, then recent.
		Module1.DetachToolAngleValuesObserver(m_spStandardValuesObserver.op_MemberSelection());
		m_spStandardValuesObserver.reset();
		Module1.DetachToolAngleValuesObserver(m_spRecentValuesObserver.op_MemberSelection());
		m_spRecentValuesObserver.reset();
		if (!m_IsDisposed)
		{
			m_IsDisposed = true;
		}
	}

	private void DestroyEnterKeyCommandProperty()
	{
		// Same sequence as the subclass's command destroyer: set the flag, clear the field,
		// notify, then dispose the old command if it is IDisposable.
		m_InPropertyDestroyer = true;
		ICommand enterKeyCommand = m_EnterKeyCommand;
		m_EnterKeyCommand = null;
		RaisePropertyChanged("EnterKeyCommand");
		(enterKeyCommand as IDisposable)?.Dispose();
		GC.KeepAlive(this);
	}
}
