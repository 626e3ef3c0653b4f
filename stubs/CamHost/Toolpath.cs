// Stand-in for the CAM host's own toolpath view models that the dialogs hold as sections: plain
// objects that the dialog disposes with itself.
namespace MCCoreBase.ViewModels.Toolpath
{
	public class HostSectionViewModel : System.IDisposable
	{
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			this.IsDisposed = true;
		}
	}

	public class ModalContentBaseViewModelStack : HostSectionViewModel { }
	public class ToolpathAxisCombinationViewModel : HostSectionViewModel { }
	public class ToolpathCommentViewModel : HostSectionViewModel { }
	public class ToolpathCannedTextViewModel : HostSectionViewModel { }
	public class CoolantReferenceViewModelCollection : HostSectionViewModel { }
	public class MiscellaneousValuesOptionsViewModel : HostSectionViewModel { }
	public class MiscellaneousIntegerViewModelCollection : HostSectionViewModel { }
	public class MiscellaneousRealViewModelCollection : HostSectionViewModel { }
}
