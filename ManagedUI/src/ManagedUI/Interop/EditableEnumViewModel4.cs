namespace ManagedUI.Interop
{
    /// <summary>
    /// An editable tool axis control method; the basic motion control view model listens for its
    /// "Value".
    /// </summary>
    public class EditableEnumViewModel4 : ManagedUI.Interop.EditableScalarViewModel<BriraTro.ViewModels.Toolpath.BAxis.ToolpathLatheBAxisBasicMotionControlViewModel.ToolAxisControlMethod>
    {
    }
}
