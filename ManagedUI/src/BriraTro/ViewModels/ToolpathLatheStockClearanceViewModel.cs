namespace BriraTro.ViewModels
{
    /// <summary>
    /// The stock clearance section of the B-axis and thread custom managers.
    /// </summary>
    public class ToolpathLatheStockClearanceViewModel : global::ManagedUI.Interop.SectionViewModelBase
    {
        public unsafe ToolpathLatheStockClearanceViewModel(global::IToolpathLatheStockClearance* pNativeModel)
            : base((global::IObservableModelProxy*)pNativeModel)
        {
        }
    }
}
