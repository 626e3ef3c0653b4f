namespace ManagedUI.Interop
{
    /// <summary>
    /// A base class for the B-axis geometry chain view model: ObservableViewModel holds the
    /// host's geometry chain and its observer.
    /// </summary>
    public class GeometryChainViewModelBase : ObservableViewModel
    {
        public unsafe GeometryChainViewModelBase(global::IToolpathLatheBAxisGeometryChain* pNativeModel) : base(pNativeModel)
        {
        }
    }
}
