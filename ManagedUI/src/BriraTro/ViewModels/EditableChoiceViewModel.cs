namespace BriraTro.ViewModels
{
    /// <summary>
    /// Editor of the unit the acceleration clearance is given in.
    /// </summary>
    public class EditableChoiceViewModel : ManagedUI.Interop.EditableScalarViewModel<ToolpathLatheThreadAccelerationClearanceViewModel.ClearanceUnit>
    {
    }
}
