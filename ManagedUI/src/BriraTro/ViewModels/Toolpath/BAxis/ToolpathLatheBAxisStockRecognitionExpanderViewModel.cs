namespace BriraTro.ViewModels.Toolpath.BAxis
{
    /// <summary>
    /// The B-axis stock recognition section of the B-axis manager.
    /// </summary>
    public class ToolpathLatheBAxisStockRecognitionExpanderViewModel : global::ManagedUI.Interop.SectionViewModelBase
    {
        public unsafe ToolpathLatheBAxisStockRecognitionExpanderViewModel(global::IToolpathLatheBAxisStockRecognitionExpander* pNativeModel)
            : base((global::IObservableModelProxy*)pNativeModel)
        {
        }
    }
}
