/*
 * Holds one dependency property, HasCommentCheckBox, which a host can set or bind; it defaults to
 * false and is marked never to be localized because it is a flag, not text. The constructor loads
 * the compiled XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
  public partial class ToolpathLatheCommentView : UserControl
  {
    #region Bindable properties

    public static readonly DependencyProperty HasCommentCheckBoxProperty =
      DependencyProperty.Register("HasCommentCheckBox", typeof (bool), typeof (ToolpathLatheCommentView),
        new FrameworkPropertyMetadata(false));

    [Localizability(LocalizationCategory.NeverLocalize)]
    public bool HasCommentCheckBox
    {
      get { return (bool) GetValue(HasCommentCheckBoxProperty); }
      set { SetValue(HasCommentCheckBoxProperty, value); }
    }

    #endregion


    public ToolpathLatheCommentView()
    {
      InitializeComponent();
    }
  }
}
