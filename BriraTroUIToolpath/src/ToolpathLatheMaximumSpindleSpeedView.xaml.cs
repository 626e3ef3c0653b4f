/*
 * WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent; no other behavior is added here.
 */
using CNCSoftware.Controls;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// ToolpathLatheMaximumSpindleSpeedView.xaml の相互作用ロジック
    /// </summary>
    public partial class ToolpathLatheMaximumSpindleSpeedView : System.Windows.Controls.UserControl
    {
        public ToolpathLatheMaximumSpindleSpeedView()
        {
            this.InitializeComponent();
        }
    }
}
