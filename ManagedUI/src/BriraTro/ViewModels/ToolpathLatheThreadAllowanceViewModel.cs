/*
 * Binds the native thread allowance model to a view model with one editable double,
 * ThreadAllowance. NativeViewModelBase4 holds the native model and its observer. The destroyer
 * registered here runs during the base's Dispose(true), before the observer and the native handle
 * are released.
 */
using System;
using System.Runtime.ExceptionServices;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
	public class ToolpathLatheThreadAllowanceViewModel : NativeViewModelBase4
	{
		private bool m_IsDisposed;

		private ManagedUI.Interop.EditableDoubleViewModel m_ThreadAllowance;

		/// <summary>
		/// The base constructor takes the native pointer before this body runs, so the model is
		/// held before the editor exists.
		/// </summary>
		public unsafe ToolpathLatheThreadAllowanceViewModel(IToolpathLatheThreadAllowance* pNativeModel) : base(pNativeModel)
		{
			m_ThreadAllowance = new ManagedUI.Interop.EditableDoubleViewModel();
			RegisterPropertyDestroyer(DestroyThreadAllowanceProperty);
		}

		public ManagedUI.Interop.EditableDoubleViewModel ThreadAllowance => m_ThreadAllowance;

		/// <summary>
		/// Nulls the field and announces the change before disposing the old editor, so bindings
		/// never see a disposed editor. A repeat run finds null and disposes nothing.
		/// </summary>
		private void DestroyThreadAllowanceProperty()
		{
			m_InPropertyDestroyer = true;
			ManagedUI.Interop.EditableDoubleViewModel threadAllowance = m_ThreadAllowance;
			m_ThreadAllowance = null;
			RaisePropertyChanged("ThreadAllowance");
			threadAllowance?.Dispose();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Passing true lets NativeViewModelBase4 run the destroyer above and then release its
		/// observer and native handle.
		/// </summary>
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
