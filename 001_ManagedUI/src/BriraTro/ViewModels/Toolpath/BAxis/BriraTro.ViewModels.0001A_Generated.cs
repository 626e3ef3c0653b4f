using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using ManagedModel;
using MCAppBase.ViewModels;
using MCAppBase.ViewModels.Coverage;
using MCAppBase.ViewModels.CuttingConditions;
using MCAppBase.ViewModels.Machine;
using MCAppBase.ViewModels.MachineType;
using MCAppBase.ViewModels.Memory;
using MCAppBase.ViewModels.Options;
using MCAppBase.ViewModels.SubProgram;
using MCAppBase.ViewModels.Tool;
using MCAppBase.ViewModels.ToolAdjust;
using MCAppBase.ViewModels.ToolpathPlan.ToolpathPlanManager;
using MCBase.CompletionService.ViewModels;
using MCBase.Diagnostics.ViewModels;
using MCBase.Intersection.Line3d.CoreRule.ViewModels;
using MCBase.Intersection.Line3d.ViewModels;
using MCBase.Session.ViewModels;
using MCBase.Utils.ViewModels;
using MCBase.Utils.ViewModels.Expander;
using MCBase.Utils.ViewModels.Measurement;
using MCBase.Utils.ViewModels.Path;
using MCCLAnalysis.ViewModels;
using MCCoreBase.CoordinateSystem.ViewModels;
using MCCoreBase.ViewModels.Chaining;
using MCCoreBase.ViewModels.Design.Core;
using MCCoreBase.ViewModels.DimLink;
using MCCoreBase.ViewModels.FileIO.Path;
using MCCoreBase.ViewModels.Geometry;
using MCCoreBase.ViewModels.Geometry.Connection;
using MCCoreBase.ViewModels.Geometry.Surface.Display;
using MCCoreBase.ViewModels.HexahedronSizeM.Display;
using MCCoreBase.ViewModels.Model;
using MCCoreBase.ViewModels.Session;
using BriraTro.ViewModels.Machine;
using BriraTro.ViewModels.MachineType;
using BriraTro.ViewModels.MainSpindle;
using BriraTro.ViewModels.MainSpindle.CAxis;
using BriraTro.ViewModels.MainSpindle.ControlSetting;
using BriraTro.ViewModels.MainSpindle.ControlSetting.DirectOperation;
using BriraTro.ViewModels.MainSpindle.ControlSetting.Switching;
using BriraTro.ViewModels.MainSpindle.HoldSetting;
using BriraTro.ViewModels.MainSpindle.MControl;
using BriraTro.ViewModels.ManualGuide.ViewModels;
using BriraTro.ViewModels.Offset.ToolLength;
using BriraTro.ViewModels.OtherAxis;
using BriraTro.ViewModels.Parameter;
using BriraTro.ViewModels.Parameter.AxisIgnoreDecel;
using BriraTro.ViewModels.Parameter.CAxisArray;
using BriraTro.ViewModels.Parameter.CustomM;
using BriraTro.ViewModels.Parameter.FeedrateConstraint;
using BriraTro.ViewModels.Parameter.FxyDirectedAcceleration;
using BriraTro.ViewModels.Parameter.MoldSharpening;
using BriraTro.ViewModels.Parameter.PriF;
using BriraTro.ViewModels.Parameter.ToolRest;
using BriraTro.ViewModels.SubProgram;
using BriraTro.ViewModels.Sync;
using BriraTro.ViewModels.Tool;
using BriraTro.ViewModels.Tool.ImpactDetection;
using BriraTro.ViewModels.Toolpath;
using BriraTro.ViewModels.Toolpath.BAxis;
using BriraTro.ViewModels.ToolRest;
using BriraTro.ViewModels.ToolRest.ControlSetting;
using BriraTro.ViewModels.ToolRest.HoldSetting;
using BriraTro.ViewModels.TurrentType;
using ToolCommon.Tool;
using ManagedUI.Interop;
using ManagedUI.Interop.FileIO;
using ManagedUI.Interop.Program;
using ManagedUI.Interop.Program.Parser;
using ManagedUI.Interop.Snippet;
using ManagedUI.Interop.Standard;
using ManagedUI.Interop.Standard.Annotation;
using ManagedUI.Interop.Standard.Macro;
using ManagedUI.Interop.ThreadAssert;
using ManagedUI.Interop.ToolpathControl.ToolEditMill;
using ManagedUI.Interop.ToolpathControl.ToolEditTurn;
using ManagedUI.Interop.VersionChecker;
using ManagedUI.Interop.Workspace;
using ManagedUI.Interop.Workspace.Manager;
using Std = System.Runtime.InteropServices.ComTypes;

namespace BriraTro.ViewModels.Toolpath.BAxis
{
	public partial class ToolpathLatheBAxisGeometryChainViewModel : ManagedUI.Interop.GeometryChainViewModelBase
	{
		/// <summary>
		/// Tracks disposal for this class only; the base classes keep their own flags.
		/// </summary>
		bool m_IsDisposed;
		MCCoreBase.ViewModels.Chaining.ChainReferenceViewModelCollection m_ChainReferences;
		EditableCompensationDirectionViewModel m_CompensateChainsTo;
		EditableStringViewModel m_SelectedChainName;
		System.Windows.Input.ICommand m_ChangeAtPointCommand;
		System.Windows.Input.ICommand m_ChainManagerCommand;
		System.Windows.Input.ICommand m_ChainGotFocusCommand;
		System.Windows.Input.ICommand m_ChainLostFocusCommand;

		void MarkDisposed()
		{
			// Cleanup on dispose
			if (!m_IsDisposed)
				m_IsDisposed = true;
		}


		public MCCoreBase.ViewModels.Chaining.ChainReferenceViewModelCollection ChainReferences { get { return m_ChainReferences; } }

		void DestroyChainReferencesProperty()
		{
			// The destroyer flag is set and is not cleared here.
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainReferences;

			// The field is cleared and the change is raised before the old collection is disposed,
			// so bindings drop it first.
			m_ChainReferences = null;
			RaisePropertyChanged("ChainReferences");

			// A null check is used here instead of an IDisposable test; the collection is cast and
			// disposed directly.
			if (oldValue != null)
				((IDisposable)oldValue).Dispose();

		}

		void DestroyCompensateChainsToProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_CompensateChainsTo;

			// The editor is detached from bindings before it is disposed, so the UI never binds to
			// a disposed editor.
			m_CompensateChainsTo = null;
			RaisePropertyChanged("CompensateChainsTo");

			if (oldValue != null)
				oldValue.Dispose();

		}

		void DestroySelectedChainNameProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_SelectedChainName;

			// Same order as the other destroyers: clear the field, notify, then dispose.
			m_SelectedChainName = null;
			RaisePropertyChanged("SelectedChainName");

			if (oldValue != null)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Changes the methode of change at point.
		/// </summary>
		[DisplayName("ChangeAtPointCommand")]
		public System.Windows.Input.ICommand ChangeAtPointCommand { get { return m_ChangeAtPointCommand; } }

		void DestroyChangeAtPointCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChangeAtPointCommand;

			m_ChangeAtPointCommand = null;
			RaisePropertyChanged("ChangeAtPointCommand");

			// Commands are disposed only if they implement IDisposable.
			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command for open the chain manager.
		/// </summary>
		[DisplayName("ChainManagerCommand")]
		public System.Windows.Input.ICommand ChainManagerCommand { get { return m_ChainManagerCommand; } }

		void DestroyChainManagerCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainManagerCommand;

			m_ChainManagerCommand = null;
			RaisePropertyChanged("ChainManagerCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command to trigger when the chain selection control gets focus
		/// </summary>
		[DisplayName("ChainGotFocusCommand")]
		public System.Windows.Input.ICommand ChainGotFocusCommand { get { return m_ChainGotFocusCommand; } }

		void DestroyChainGotFocusCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainGotFocusCommand;

			m_ChainGotFocusCommand = null;
			RaisePropertyChanged("ChainGotFocusCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();

		}

		/// <summary>
		/// Command to trigger when the chain selection control looses focus
		/// </summary>
		[DisplayName("ChainLostFocusCommand")]
		public System.Windows.Input.ICommand ChainLostFocusCommand { get { return m_ChainLostFocusCommand; } }

		void DestroyChainLostFocusCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_ChainLostFocusCommand;

			m_ChainLostFocusCommand = null;
			RaisePropertyChanged("ChainLostFocusCommand");

			if (oldValue is IDisposable)
				((IDisposable)oldValue).Dispose();
		}

		/// <summary>
		/// Releases the resources used by the <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel" /> class.
		/// </summary>
		/// <param name="A_0">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool A_0)
		{
			// Marks this level as disposed, then lets the base release the chain observers and
			// native handle.
			if (A_0)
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
					// On the finalizer path nothing is done at this level; the base decides what a
					// finalizer may release.
					base.Dispose(A_0);
				}
			}
		}

		/// <summary>
		/// An editable view-model for <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.CompensationDirection"/>.
		/// </summary>
		public partial class EditableCompensationDirectionViewModel
			: ManagedUI.Interop.AssignableValueViewModel
		{
			bool m_IsDisposed;

			void MarkDisposed()
			{
				// Cleanup on dispose
				if (!m_IsDisposed)
					m_IsDisposed = true;
			}

			/// <summary>
			/// Releases the resources used by the <see cref="BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisGeometryChainViewModel.EditableCompensationDirectionViewModel" /> class.
			/// </summary>
			/// <param name="A_0">Whether it was called from Dispose.</param>
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose(bool A_0)
			{
				// Disposal passes down through AssignableValueViewModel and
				// CollectionValueViewModelBase, so the value observers and native handle are
				// released.
				if (A_0)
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
						base.Dispose(A_0);
					}
				}
			}
		}

		/// <summary>
		/// Side to which the chains are compensated.
		/// </summary>
		public enum CompensationDirection
		{
			/// <summary>
			/// The numeric values are part of the contract: the assign command also accepts "0" and
			/// "1" for these members.
			/// </summary>
			Left = 0,
			Right = 1,
		}
	}
}
