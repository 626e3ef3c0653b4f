using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Reflection;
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
using Std = System.Runtime.InteropServices.ComTypes;
using ManagedUI.Interop.VersionChecker;

namespace ManagedUI.Interop
{
	/// <remarks>
	/// A base class with default implementation for <see cref="ManagedUI.Interop.NativeLeadHandle"/>.
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class LeadViewModelBase : IViewModelBase, IDisposable
	{
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		protected readonly global::ManagedUI.Interop.NativeLeadHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		readonly NativeLeadObserver m_spModelObserver;

		bool m_IsDisposed;

		System.Action m_PropertyDestroyer;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[SpecialName]
		protected virtual void raise_PropertyChanged(object value0, System.ComponentModel.PropertyChangedEventArgs value1)
		{
			// Copying the event into a local keeps the null check and the call on the same handler
			// list.
			var handler = PropertyChanged;
			if (handler != null)
				handler(value0, value1);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Occurs when the errors have been checked.
		/// </summary>
		public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;

		[SpecialName]
		protected virtual void raise_ErrorsChanged(object value0, System.ComponentModel.DataErrorsChangedEventArgs value1)
		{
			// Same local copy as for PropertyChanged.
			var handler = ErrorsChanged;
			if (handler != null)
				handler(value0, value1);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Gets the exact instance of the native interface referenced by the view-model.
		/// </summary>
		[Browsable(false)]
		public unsafe global::IToolpathLatheLead* RawNativeModel { get { var r = m_spNativeModel.@get(); GC.KeepAlive(this); return r; } }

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
		/// Releases the resources used by the <see cref="ManagedUI.Interop.LeadViewModelBase" /> class.
		/// </summary>
		/// <param name="A_0">Whether it was called from Dispose.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// Only an explicit Dispose releases the lead observers and the native lead handle; the
			// finalizer path does nothing at this level.
			if (A_0)
			{
				// Observers are reset before the observer and the handle are disposed, so native
				// lead changes stop reaching this object first.
				try
				{
					ResetLeadObservers();
				}
				finally
				{
					// The nested finally blocks release the native lead handle even if disposing
					// the observer throws.
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							m_spNativeModel.Dispose();
						}
						finally
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Releases resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			// Keeps the view-model alive until the native releases above have finished.
			GC.KeepAlive(this);
		}
	}
}

namespace ManagedUI.Interop
{
	public sealed partial class NativeLeadHandle
		: IDisposable
	{
		/// <summary>
		/// Points to a native record whose first field holds the IToolpathLatheLead pointer.
		/// </summary>
		private unsafe NativeLayout.NativeLeadTarget* pPtr;

		/// <summary>Accesses the direct pointer to the instance of interface class NativeLayout.NativeLeadTarget.</summary>
		/// <returns>Pointer to the interface instance.</returns>
		public unsafe global::IToolpathLatheLead* @get() => *(global::IToolpathLatheLead**)pPtr;

		/// <summary>
		/// Returns the same pointer as get; it stays valid only while this handle has not been
		/// disposed or reset.
		/// </summary>
		[SpecialName]
		public unsafe global::IToolpathLatheLead* op_MemberSelection() => *(global::IToolpathLatheLead**)pPtr;

		public unsafe void reset() => Module1.ResetLeadTarget(pPtr);

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool A_0)
		{
			// An explicit Dispose frees the native record directly, while the finalizer path uses
			// FinalizeNative instead.
			if (A_0)
			{
				DisposeNative();
				return;
			}

			FinalizeNative();
		}

		/// <summary>Dispose the instance of NativeLayout.NativeLeadTarget.</summary>
		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed so the native lead target is not freed a second time.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}

	public sealed partial class NativeLeadObserver
		: IDisposable
	{
		private unsafe NativeLayout.Record16_63* pPtr;

		public unsafe void reset() => Module1.ResetLeadObserver(pPtr);

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose(bool A_0)
		{
			// Same split as the handle: explicit disposal frees the native record directly, the
			// finalizer uses FinalizeNative.
			if (A_0)
			{
				DisposeNative();
				return;
			}

			FinalizeNative();
		}

		/// <summary>Dispose the instance of NativeLayout.Record16_63.</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}

public sealed partial class NativeFeedRateHandle
	: IDisposable
{
	/// <summary>
	/// Points to a native record whose first field holds the IEditableFeedRateType pointer.
	/// </summary>
	private unsafe NativeLayout.NativeFeedRateTarget* pPtr;

	/// <summary>Accesses the direct pointer to the instance of interface class NativeLayout.NativeFeedRateTarget.</summary>
	/// <returns>Pointer to the thread interface instance.</returns>
	/// <remarks>The returned value serves for additional operations on the instance connected to the interface this class is pointing to.</remarks>
	public unsafe IToolpathLatheLead.IEditableFeedRateType* @get() => *(global::IToolpathLatheLead.IEditableFeedRateType**)pPtr;

	[SpecialName]
	public unsafe IToolpathLatheLead.IEditableFeedRateType* op_MemberSelection() => *(global::IToolpathLatheLead.IEditableFeedRateType**)pPtr;

	public unsafe void reset() => Module1.ResetFeedRateTarget(pPtr);

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool A_0)
	{
		// Explicit disposal frees the native record directly; the finalizer goes through
		// FinalizeNative.
		if (A_0)
		{
			DisposeNative();
			return;
		}

		FinalizeNative();
	}

	/// <summary>Dispose the instance of NativeLayout.NativeFeedRateTarget.</summary>
	public void Dispose()
	{
		Dispose(true);
		// Suppressing finalization after disposal keeps the native feed rate target from being
		// released twice.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}

public sealed partial class NativeFeedRateObserver
	: IDisposable
{
	private unsafe NativeLayout.Record16_61* pPtr;

	public unsafe void reset() => Module1.ResetFeedRateObserver(pPtr);

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool A_0)
	{
		// Same disposal split as the other native wrappers.
		if (A_0)
		{
			DisposeNative();
			return;
		}

		FinalizeNative();
	}

	/// <summary>Dispose the instance of NativeLayout.Record16_61.</summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
