using System;

/// <summary>
/// Holds a counted reference on the host's tool check position model.
/// </summary>
public sealed unsafe class ToolCheckPositionHandle : IDisposable
{
	private NativeLayout.ToolCheckPositionNative* pPtr;

	public ToolCheckPositionHandle(IToolpathLatheThreadCustomToolCheckPosition* model)
	{
		pPtr = (NativeLayout.ToolCheckPositionNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	/// <summary>
	/// The record is released once: the cleared pointer makes a second call do nothing.
	/// </summary>
	public void Dispose()
	{
		NativeMethods.DeleteRecord(pPtr);
		pPtr = null;
		GC.KeepAlive(this);
	}
}

namespace BriraTro.ViewModels
{
	/// <summary>
	/// View model for the tool check position of a custom thread. The thread manager creates and
	/// disposes it; until then it holds the host's model and an observer on it.
	/// </summary>
	public class ToolpathLatheThreadCustomToolCheckPositionViewModel : IDisposable
	{
		private readonly ToolCheckPositionHandle m_spNativeModel;

		private readonly NativeObserverHandle m_spModelObserver;

		public unsafe ToolpathLatheThreadCustomToolCheckPositionViewModel(IToolpathLatheThreadCustomToolCheckPosition* pNativeModel)
		{
			m_spNativeModel = new ToolCheckPositionHandle(pNativeModel);
			// Every host model begins with its observable proxy.
			m_spModelObserver = new NativeObserverHandle((IObservableModelProxy*)pNativeModel);
		}

		/// <summary>
		/// The observer is released before the model it watches; each handle releases its record once.
		/// </summary>
		public void Dispose()
		{
			try
			{
				m_spModelObserver.Dispose();
			}
			finally
			{
				m_spNativeModel.Dispose();
			}
			GC.KeepAlive(this);
		}
	}
}
