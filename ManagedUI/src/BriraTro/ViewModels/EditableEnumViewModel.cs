namespace BriraTro.ViewModels
{
    /// <summary>
    /// Editor of the rough motion's step method.
    /// </summary>
    public class EditableEnumViewModel : ManagedUI.Interop.EditableScalarViewModel<ToolpathLatheThreadCustomRoughMotionControlViewModel.StepMethod>
    {
    }
}
