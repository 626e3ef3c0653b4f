/*
 * Presents the lathe thread acceleration clearance settings as a view model with no native model
 * behind it. Three editors hold the clearance method, the clearance value and the clearance unit,
 * and ClearanceUnits lists every ClearanceUnit value for a chooser. A string command lets a view
 * pick the method by name: it parses the name into a ClearanceMethod and writes it to the method
 * editor. The constructor registers one destroyer with the base for each editor and one for the
 * command. Each destroyer clears its field, announces the change and then disposes the old object.
 * Dispose flags the instance and always passes on to the base's Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

namespace BriraTro.ViewModels
{
    public partial class ToolpathLatheThreadAccelerationClearanceViewModel : ManagedViewModelBase
    {
		private bool m_IsDisposed;

		/// <summary>
		/// The section has no native model: the editors hold their values, and the units to choose
		/// from are the enum's.
		/// </summary>
		public ToolpathLatheThreadAccelerationClearanceViewModel()
		{
			// Each editor exists before its destroyer is registered. Once the destroyers have run,
			// CalculateClearanceBy, Clearance and DefineClearanceBy read null.
			m_CalculateClearanceBy = new EditableClearanceMethodViewModel();
			m_Clearance = new ManagedUI.Interop.EditableDoubleViewModel();
			m_DefineClearanceBy = new EditableClearanceUnitViewModel();
			RegisterPropertyDestroyer(DestroyCalculateClearanceByProperty);
			RegisterPropertyDestroyer(DestroyClearanceProperty);
			RegisterPropertyDestroyer(DestroyDefineClearanceByProperty);
			// The command takes only a string, and OnEnumCalculateClearanceByCommand turns it into
			// a ClearanceMethod. Its destroyer is registered right after it, as the editors' are.
			m_EnumCalculateClearanceByCommand = new CommunityToolkit.Mvvm.Input.RelayCommand<string>(OnEnumCalculateClearanceByCommand);
			RegisterPropertyDestroyer(DestroyEnumCalculateClearanceByCommandProperty);
			// Enum.GetValues returns the members sorted by value, so the list is Units (0) then
			// Revolutions (1). The private setter raises PropertyChanged for ClearanceUnits
			// because the field starts as null.
			ClearanceUnits = (ClearanceUnit[])Enum.GetValues(typeof(ClearanceUnit));
		}

		/// <summary>
		/// The command handler accepts the names Manual and Automatic, or their numbers 0 and 1 as
		/// strings.
		/// </summary>
		public enum ClearanceMethod : int
		{
			Manual = 0,
			Automatic = 1
		}

		/// <summary>
		/// Every member of this enum is offered through ClearanceUnits, so a member added here
		/// appears in the chooser with no other change.
		/// </summary>
		public enum ClearanceUnit : int
		{
			Units = 0,
			Revolutions = 1
		}

		/// <summary>
		/// Editor for the clearance method. Its Dispose only sets its own flag and then calls
		/// EditableEnumViewModel2's Dispose with the same flag.
		/// </summary>
		public class EditableClearanceMethodViewModel : EditableEnumViewModel2
		{
			private bool m_IsDisposed;

			/// <summary>
			/// Both branches call base.Dispose in a finally, so the base's cleanup runs even if the
			/// flag step throws. The flag is set only on the disposing path.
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

		/// <summary>
		/// Editor for the clearance unit, built on EditableChoiceViewModel. It disposes the same
		/// way as EditableClearanceMethodViewModel.
		/// </summary>
		public class EditableClearanceUnitViewModel : EditableChoiceViewModel
		{
			private bool m_IsDisposed;

			/// <summary>
			/// Only the flag is guarded. A repeated Dispose(true) still reaches base.Dispose(true)
			/// every time.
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

		[DisplayName("EnumCalculateClearanceByCommand")]
		public System.Windows.Input.ICommand EnumCalculateClearanceByCommand => m_EnumCalculateClearanceByCommand;

		private System.Windows.Input.ICommand m_EnumCalculateClearanceByCommand;

		/// <summary>
		/// Clears the field and raises PropertyChanged before disposing the old command, so a
		/// binding that re-reads the property gets null rather than a disposed object. The old
		/// command is disposed only if it implements IDisposable.
		/// </summary>
		private void DestroyEnumCalculateClearanceByCommandProperty()
		{
			m_InPropertyDestroyer = true;
			System.Windows.Input.ICommand enumCalculateClearanceByCommand = m_EnumCalculateClearanceByCommand;
			m_EnumCalculateClearanceByCommand = null;
			RaisePropertyChanged("EnumCalculateClearanceByCommand");
			if (enumCalculateClearanceByCommand is System.IDisposable disposable)
			{
				disposable.Dispose();
			}
			// GC.KeepAlive keeps this instance reachable until the method ends, so it can't be
			// collected while the teardown still uses its fields.
			GC.KeepAlive(this);
		}

		private ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceMethodViewModel m_CalculateClearanceBy;

		public ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceMethodViewModel CalculateClearanceBy => m_CalculateClearanceBy;

		/// <summary>
		/// Same order as the command's destroyer: take the editor, null the field, announce the
		/// change, then dispose the editor.
		/// </summary>
		private void DestroyCalculateClearanceByProperty()
		{
			m_InPropertyDestroyer = true;
			ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceMethodViewModel calculateClearanceBy = m_CalculateClearanceBy;
			m_CalculateClearanceBy = null;
			RaisePropertyChanged("CalculateClearanceBy");
			// The null-conditional call makes a second run harmless, because the field is already
			// null and nothing is disposed twice.
			calculateClearanceBy?.Dispose();
			GC.KeepAlive(this);
		}

		private ManagedUI.Interop.EditableDoubleViewModel m_Clearance;

		public ManagedUI.Interop.EditableDoubleViewModel Clearance => m_Clearance;

		/// <summary>
		/// Same take, null, announce, dispose order for the clearance value editor.
		/// </summary>
		private void DestroyClearanceProperty()
		{
			m_InPropertyDestroyer = true;
			ManagedUI.Interop.EditableDoubleViewModel clearance = m_Clearance;
			m_Clearance = null;
			RaisePropertyChanged("Clearance");
			clearance?.Dispose();
			GC.KeepAlive(this);
		}

		private ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceUnitViewModel m_DefineClearanceBy;

		public ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceUnitViewModel DefineClearanceBy => m_DefineClearanceBy;

		/// <summary>
		/// Same order for the clearance unit editor. A repeat run finds null and disposes nothing.
		/// </summary>
		private void DestroyDefineClearanceByProperty()
		{
			m_InPropertyDestroyer = true;
			ToolpathLatheThreadAccelerationClearanceViewModel.EditableClearanceUnitViewModel defineClearanceBy = m_DefineClearanceBy;
			m_DefineClearanceBy = null;
			RaisePropertyChanged("DefineClearanceBy");
			defineClearanceBy?.Dispose();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Starts null and the constructor fills it. The setter compares references, so assigning a
		/// new array with the same values still raises a change.
		/// </summary>
		private IEnumerable<ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceUnit> m_ClearanceUnits = null;

		public IEnumerable<ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceUnit> ClearanceUnits
		{
			get => m_ClearanceUnits;
			private set
			{
				if (m_ClearanceUnits != value)
				{
					m_ClearanceUnits = value;
					RaisePropertyChanged("ClearanceUnits");
				}
			}
		}

		private bool m_IsMetric = false;

		/// <summary>
		/// MarshalAs U1 on the getter's return and the setter's value makes the bool cross to
		/// native code as one byte. The setter raises PropertyChanged only on a real change.
		/// </summary>
		public bool IsMetric
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get => m_IsMetric;
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (m_IsMetric != value)
				{
					m_IsMetric = value;
					RaisePropertyChanged("IsMetric");
				}
			}
		}

		/// <summary>
		/// Enum.Parse is case-sensitive here. "Automatic" yields ClearanceMethod.Automatic (1),
		/// "automatic" throws ArgumentException, and a numeric string such as "0" yields Manual. A
		/// null value throws ArgumentNullException. CalculateClearanceBy must still be set, so the
		/// command works only before that editor's destroyer has run.
		/// </summary>
		private void OnEnumCalculateClearanceByCommand(string value)
		{
			CalculateClearanceBy.Value = (ClearanceMethod) Enum.Parse(typeof(ClearanceMethod), value);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The outer disposal only flags itself; the base runs the property destroyers.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// With disposing false, nothing happens here beyond the base call. Both branches reach
			// the base through a finally.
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
