namespace BriraTro.ViewModels
{
    /// <summary>
    /// The stock update section of the B-axis and thread custom managers.
    /// </summary>
    public class ToolpathLatheStockUpdateViewModel : global::ManagedUI.Interop.SectionViewModelBase
    {
        public unsafe ToolpathLatheStockUpdateViewModel(global::IToolpathLatheStockUpdate* pNativeModel)
            : base((global::IObservableModelProxy*)pNativeModel)
        {
        }
    }
}
