namespace BriraTro.ViewModels
{
    /// <summary>
    /// Editor of how the acceleration clearance is calculated.
    /// </summary>
    public class EditableEnumViewModel2 : ManagedUI.Interop.EditableScalarViewModel<ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceMethod>
    {
    }
}
