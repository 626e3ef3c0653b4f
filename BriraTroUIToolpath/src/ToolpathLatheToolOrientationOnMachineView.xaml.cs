/*
 * User control whose code-behind does nothing beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath;


public partial class ToolpathLatheToolOrientationOnMachineView : UserControl
{
    public ToolpathLatheToolOrientationOnMachineView()
    {
        InitializeComponent();
    }

}
