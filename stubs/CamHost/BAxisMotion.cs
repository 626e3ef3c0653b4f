// Stands in for the CAM host's native models of the B-axis basic and advanced motion control,
// geometry chain and stock recognition sections and of the stock clearance, stock update and tool
// display sections, for its chain and entity reference collections, and for the observable object
// and view model interface of its MVVM libraries.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

public unsafe struct IToolpathLatheBAxisBasicMotionControl
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheToolAngle* ToolAngle;
	public IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* ToolAngleControlOption;
	public struct IEditableToolAngleControlMethod { public IObservableModelProxy Proxy; }
}

public unsafe struct IToolpathLatheBAxisGeometryChain
{
	public IObservableModelProxy Proxy;
	public IToolpathLatheBAxisGeometryChain.IEditableCompensationDirection* CompensateChainsTo;
	public struct IEditableCompensationDirection { public IObservableModelProxy Proxy; }
}

public struct IToolpathLatheBAxisAdvancedMotionControl
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheBAxisStockRecognitionExpander
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheStockClearance
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheStockUpdate
{
	public IObservableModelProxy Proxy;
}

public struct IToolpathLatheToolDisplay
{
	public IObservableModelProxy Proxy;
}

namespace MCCoreBase.ViewModels.Chaining
{
	public class ChainReferenceViewModelCollection : ObservableCollection<object>, IDisposable
	{
		public void Dispose()
		{
			this.Clear();
		}
	}
}

namespace MCCoreBase.ViewModels.Entity
{
	public class EntityReferenceViewModelCollection : ObservableCollection<object>, IDisposable
	{
		public void Dispose()
		{
			this.Clear();
		}
	}
}

namespace CNCSoftware.MVVM
{
	/// <summary>
	/// The host's observable object: property change notification and the property destroyers
	/// that its Dispose runs once.
	/// </summary>
	public abstract class ObservableObjectBase : INotifyPropertyChanged, IDisposable
	{
		protected bool m_InPropertyDestroyer;
		private Action m_PropertyDestroyer;

		public event PropertyChangedEventHandler PropertyChanged;

		public void RaisePropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			this.m_PropertyDestroyer += destroyer;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Action destroyer = this.m_PropertyDestroyer;
				this.m_PropertyDestroyer = null;
				destroyer?.Invoke();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace QuameFen.MVVM
{
	public interface IViewModelBase : IDisposable, INotifyPropertyChanged, IDataErrorInfo, INotifyDataErrorInfo
	{
		void RaisePropertyChanged(string propertyName);

		void RaiseErrorsChanged(string propertyName);
	}
}
