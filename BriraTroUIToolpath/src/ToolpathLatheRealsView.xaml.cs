/*
 * Its constructor only loads the compiled XAML; the control holds no state here.
 */
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
  public partial class ToolpathLatheRealsView : UserControl
  {
    public ToolpathLatheRealsView()
    {
      InitializeComponent();
    }
  }
}
