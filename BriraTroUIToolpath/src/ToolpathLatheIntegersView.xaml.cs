/*
 * Its constructor only loads the compiled XAML; the control keeps no state here.
 */
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
  public partial class ToolpathLatheIntegersView : UserControl
  {
    public ToolpathLatheIntegersView()
    {
      InitializeComponent();
    }
  }
}
