/*
 * View code-behind whose constructor only loads the layout from its XAML.
 */
namespace BriraTro.UI.Toolpath.Thread;

public partial class ToolpathLatheThreadMultiStartView
{
  public ToolpathLatheThreadMultiStartView()
  {
    InitializeComponent();
  }
}
