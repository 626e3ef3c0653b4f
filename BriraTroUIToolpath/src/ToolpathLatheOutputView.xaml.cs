/*
 * Same pattern as the other views: a WPF user control whose constructor just builds its
 * XAML-defined content via InitializeComponent.
 */
using CNCSoftware.Controls;
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// ToolpathLatheOutputView.xaml の相互作用ロジック
    /// </summary>
    public partial class ToolpathLatheOutputView : UserControl
    {
        public ToolpathLatheOutputView()
        {
            this.InitializeComponent();
        }
    }
}
