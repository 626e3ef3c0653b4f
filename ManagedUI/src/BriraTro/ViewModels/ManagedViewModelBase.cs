namespace BriraTro.ViewModels
{
    /// <summary>
    /// Base of the thread acceleration clearance view model. The section has no native model of its
    /// own, so it is the managed base that the rough motion's is.
    /// </summary>
    public class ManagedViewModelBase : ToolpathViewModelBase
    {
    }
}
