/*
 * A concrete editable tool angle value that adds a command for assigning the value from text. The
 * command parses its string argument as a member name or a number of the ToolAngleControlMethod
 * enum and stores the result in Value. A registered destroyer clears the command during disposal.
 * The collection hooks reinterpret the host value directly as the enum when adding it to a list or
 * removing it.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security;
using NativeLayout;
using BriraTro.ViewModels.Toolpath.BAxis;
using System.Windows.Input;

#pragma warning disable 108, 114, 1591, 1701

namespace ManagedUI.Interop;

public class ToolAngleAssignableValue : ToolAngleEditableValueBase
{
	private bool m_IsDisposed;

	private ICommand m_AssignValueCommand;

	[Browsable(false)]
	[DisplayName("AssignValueCommand")]
	public ICommand AssignValueCommand => m_AssignValueCommand;

	public unsafe ToolAngleAssignableValue(global::IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* pNativeModel)
		: base(pNativeModel)
	{
		// RelayCommand<string> passes the command parameter straight to OnAssignValueCommand.
		m_AssignValueCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnAssignValueCommand);
		// Registered after the base class's destroyer, so it runs second during disposal.
		RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
	}

	/// <summary>
	/// This auto property has its own backing field, so it neither reads nor writes the base
	/// class's m_Value.
	/// </summary>
	public override BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod Value { get; set; }

	// The native value holds the enum's number.
	protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> collection, NativeToolAngleControlMethodValue* spValue)
	{
		collection.Add(*(BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod*)spValue);
	}

	protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod> collection, NativeToolAngleControlMethodValue* spValue)
	{
		// Removes only the first equal entry and does nothing when the value is absent.
		collection.Remove(*(BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod*)spValue);
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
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
				// The base release, which runs the destroyers and frees the handles, sits in
				// finally.
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	private void DestroyAssignValueCommandProperty()
	{
		// Marks the destroyer phase before the change notification goes out.
		m_InPropertyDestroyer = true;
		ICommand assignValueCommand = m_AssignValueCommand;
		// The field is cleared before notifying, so bindings that re-read AssignValueCommand get
		// null; the old command is disposed afterwards, and only if it implements IDisposable.
		m_AssignValueCommand = null;
		RaisePropertyChanged("AssignValueCommand");
		(assignValueCommand as IDisposable)?.Dispose();
		GC.KeepAlive(this);
	}

	private void OnAssignValueCommand(string value)
	{
		// Enum.Parse accepts a member name or a numeric string, so "2" yields the member whose
		// value is 2; a null or unknown name throws.
		Value = (BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod)Enum.Parse(typeof(BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAngleControlMethod), value);
		GC.KeepAlive(this);
	}
}
