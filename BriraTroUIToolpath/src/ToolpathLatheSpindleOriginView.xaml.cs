/*
 * Another XAML-backed user control whose constructor only runs InitializeComponent to build its
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// ToolpathLatheSpindleOriginView.xaml の相互作用ロジック
    /// </summary>
    public partial class ToolpathLatheSpindleOriginView : UserControl
    {
        public ToolpathLatheSpindleOriginView()
        {
            this.InitializeComponent();
        }
    }
}
