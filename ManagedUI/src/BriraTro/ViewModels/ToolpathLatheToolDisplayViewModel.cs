namespace BriraTro.ViewModels
{
    /// <summary>
    /// The tool display section of the B-axis and thread custom managers.
    /// </summary>
    public class ToolpathLatheToolDisplayViewModel : global::ManagedUI.Interop.SectionViewModelBase
    {
        public unsafe ToolpathLatheToolDisplayViewModel(global::IToolpathLatheToolDisplay* pNativeModel)
            : base((global::IObservableModelProxy*)pNativeModel)
        {
        }
    }
}
