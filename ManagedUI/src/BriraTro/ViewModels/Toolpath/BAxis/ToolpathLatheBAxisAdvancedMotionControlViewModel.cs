namespace BriraTro.ViewModels.Toolpath.BAxis
{
    /// <summary>
    /// The B-axis advanced motion control section of the B-axis manager.
    /// </summary>
    public class ToolpathLatheBAxisAdvancedMotionControlViewModel : global::ManagedUI.Interop.SectionViewModelBase
    {
        /// <summary>
        /// How the maximum insert depth is given: by a depth, or edited manually.
        /// </summary>
        public enum MaxInsertDepthType
        {
            UseDepth = 0,
            UseManual = 1
        }

        public unsafe ToolpathLatheBAxisAdvancedMotionControlViewModel(global::IToolpathLatheBAxisAdvancedMotionControl* pNativeModel)
            : base((global::IObservableModelProxy*)pNativeModel)
        {
        }
    }
}
