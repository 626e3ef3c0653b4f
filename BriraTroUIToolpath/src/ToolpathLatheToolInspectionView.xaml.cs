/*
 * User control whose code-behind only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath;


public partial class ToolpathLatheToolInspectionView : UserControl
{
    public ToolpathLatheToolInspectionView()
    {
        InitializeComponent();
    }

}
