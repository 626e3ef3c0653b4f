/*
 * Presents a lathe threading finish-motion model to the UI as five child view models. Feeds and
 * speeds and stock to leave wrap sub-models read from the host model, while step, number of depth
 * cuts and cut depth are new standalone editable values. Each child has a destroyer registered
 * with FinishMotionModelBase, and disposal runs them in registration order before the base
 * releases its observer and model handle. A destroyer clears its field, raises PropertyChanged
 * with the property name, then disposes the old child. The custom-finish subclass fills
 * CutDirections with every CutDirection value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

namespace BriraTro.ViewModels;

/// <summary>
/// Each public property returns the current child, or null once that child's destroyer has run.
/// </summary>
public class ToolpathLatheThreadViewModelBase
	: FinishMotionModelBase
{
	public enum CutDirection
	{
		Positive,
		Negative,
		Alternating,
		PositiveFirst,
		NegativeFirst
	}

	private bool m_IsDisposed;

	private ToolpathLatheFeedsAndSpeedsViewModel m_FeedsAndSpeeds;

	private EditableDoubleViewModel m_Step;

	private EditableIntViewModel m_NumberOfDepthCuts;

	private EditableDoubleViewModel m_CutDepth;

	private ToolpathLatheStockToLeaveViewModel m_StockToLeave;

	/// <summary>
	/// Left null at this level, so CutDirections returns whatever a subclass assigns.
	/// </summary>
	protected IEnumerable<CutDirection> m_CutDirections;

	/// <summary>
	/// The base constructor runs first, so the model handle and observer exist before any child is
	/// built.
	/// </summary>
	public unsafe ToolpathLatheThreadViewModelBase(IToolpathLatheThreadCustomFinishMotionControl* pNativeModel)
		: base(pNativeModel)
	{
		m_FeedsAndSpeeds = new ToolpathLatheFeedsAndSpeedsViewModel(pNativeModel->FeedsAndSpeeds);
		m_Step = new EditableDoubleViewModel();
		m_NumberOfDepthCuts = new EditableIntViewModel();
		m_CutDepth = new EditableDoubleViewModel();
		m_StockToLeave = new ToolpathLatheStockToLeaveViewModel(pNativeModel->StockToLeave);
		// Registration order is teardown order: feeds and speeds, step, number of depth cuts, cut
		// depth, then stock to leave.
		RegisterPropertyDestroyer(DestroyFeedsAndSpeedsProperty);
		RegisterPropertyDestroyer(DestroyStepProperty);
		RegisterPropertyDestroyer(DestroyNumberOfDepthCutsProperty);
		RegisterPropertyDestroyer(DestroyCutDepthProperty);
		RegisterPropertyDestroyer(DestroyStockToLeaveProperty);
	}

	public ToolpathLatheFeedsAndSpeedsViewModel FeedsAndSpeeds => m_FeedsAndSpeeds;

	public EditableDoubleViewModel Step => m_Step;

	public EditableIntViewModel NumberOfDepthCuts => m_NumberOfDepthCuts;

	public EditableDoubleViewModel CutDepth => m_CutDepth;

	public ToolpathLatheStockToLeaveViewModel StockToLeave => m_StockToLeave;

	private void DestroyFeedsAndSpeedsProperty()
	{
		m_InPropertyDestroyer = true;
		ToolpathLatheFeedsAndSpeedsViewModel feedsAndSpeeds = m_FeedsAndSpeeds;
		m_FeedsAndSpeeds = null;
		// The change is raised while the old child is still alive, so listeners can let go of it
		// before it is disposed.
		RaisePropertyChanged("FeedsAndSpeeds");
		feedsAndSpeeds?.Dispose();
		GC.KeepAlive(this);
	}

	private void DestroyStepProperty()
	{
		m_InPropertyDestroyer = true;
		EditableDoubleViewModel step = m_Step;
		m_Step = null;
		RaisePropertyChanged("Step");
		step?.Dispose();
		GC.KeepAlive(this);
	}

	private void DestroyNumberOfDepthCutsProperty()
	{
		m_InPropertyDestroyer = true;
		EditableIntViewModel numberOfDepthCuts = m_NumberOfDepthCuts;
		m_NumberOfDepthCuts = null;
		RaisePropertyChanged("NumberOfDepthCuts");
		numberOfDepthCuts?.Dispose();
		GC.KeepAlive(this);
	}

	private void DestroyCutDepthProperty()
	{
		m_InPropertyDestroyer = true;
		EditableDoubleViewModel cutDepth = m_CutDepth;
		m_CutDepth = null;
		RaisePropertyChanged("CutDepth");
		cutDepth?.Dispose();
		GC.KeepAlive(this);
	}

	private void DestroyStockToLeaveProperty()
	{
		m_InPropertyDestroyer = true;
		ToolpathLatheStockToLeaveViewModel stockToLeave = m_StockToLeave;
		m_StockToLeave = null;
		RaisePropertyChanged("StockToLeave");
		stockToLeave?.Dispose();
		GC.KeepAlive(this);
	}

	public IEnumerable<CutDirection> CutDirections => m_CutDirections;

	/// <summary>
	/// Marks this level disposed, then defers to FinishMotionModelBase in the finally block, which
	/// runs the destroyers and releases the handles even if this level throws.
	/// </summary>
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
				base.Dispose(disposing: true);
			}
		}
		else
		{
			base.Dispose(disposing: false);
		}
	}
}
public class ToolpathLatheThreadCustomFinishMotionControlViewModel
	: ToolpathLatheThreadViewModelBase
{
	private bool m_IsDisposed;

	public unsafe ToolpathLatheThreadCustomFinishMotionControlViewModel(IToolpathLatheThreadCustomFinishMotionControl* pNativeModel)
		: base(pNativeModel)
	{
		// The directions to choose from are the enum's, in its order.
		m_CutDirections = (CutDirection[])Enum.GetValues(typeof(CutDirection));
	}

	/// <summary>
	/// Disposal runs from this class upward: this flag, then the thread base's flag, then the base
	/// release of children, observer and model handle.
	/// </summary>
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
				base.Dispose(disposing: true);
			}
		}
		else
		{
			base.Dispose(disposing: false);
		}
	}
}
