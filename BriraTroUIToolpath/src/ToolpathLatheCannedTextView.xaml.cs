/*
 * Declares five dependency properties so a host can set or bind this control's captions, tooltips
 * and enabled state, while the constructor loads the control's compiled XAML. The values live in
 * the WPF property system, so bindings and styles update them without going through the CLR
 * wrappers.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
  public partial class ToolpathLatheCannedTextView : UserControl
  {
    #region Bindable properties

    /// <summary>
    /// Registered as "HeaderText", and that string must match the wrapper's name for XAML and
    /// bindings to find it; the default is null until a host sets it.
    /// </summary>
    public static readonly DependencyProperty HeaderTextProperty =
      DependencyProperty.Register("HeaderText", typeof (string), typeof (ToolpathLatheCannedTextView),
        new PropertyMetadata(null));

    [Localizability(LocalizationCategory.Text)]
    public string HeaderText
    {
      get { return (string) GetValue(HeaderTextProperty); }
      set { SetValue(HeaderTextProperty, value); }
    }

    public static readonly DependencyProperty CannedTextGridViewColumnHeaderProperty =
      DependencyProperty.Register("CannedTextGridViewColumnHeader", typeof (string),
        typeof (ToolpathLatheCannedTextView),
        new PropertyMetadata(null));

    [Localizability(LocalizationCategory.Text)]
    public string CannedTextGridViewColumnHeader
    {
      get { return (string) GetValue(CannedTextGridViewColumnHeaderProperty); }
      set { SetValue(CannedTextGridViewColumnHeaderProperty, value); }
    }

    /// <summary>
    /// Defaults to true, so the content stays enabled unless a host sets false.
    /// </summary>
    public static readonly DependencyProperty IsContentEnabledProperty =
      DependencyProperty.Register("IsContentEnabled", typeof (bool), typeof (ToolpathLatheCannedTextView),
        new PropertyMetadata(true));

    public bool IsContentEnabled
    {
      get { return (bool) GetValue(IsContentEnabledProperty); }
      set { SetValue(IsContentEnabledProperty, value); }
    }

    /// <summary>
    /// Typed as FrameworkElement rather than string so that a tooltip can hold composed content; it
    /// is null by default.
    /// </summary>
    public static readonly DependencyProperty ListViewToolTipProperty =
      DependencyProperty.Register("ListViewToolTip", typeof(FrameworkElement), typeof(ToolpathLatheCannedTextView),
        new PropertyMetadata(null));

    [Localizability(LocalizationCategory.ToolTip)]
    public FrameworkElement ListViewToolTip
    {
      get { return (FrameworkElement)GetValue(ListViewToolTipProperty); }
      set { SetValue(ListViewToolTipProperty, value); }
    }

    public static readonly DependencyProperty AddButtonToolTipProperty =
      DependencyProperty.Register("AddButtonToolTip", typeof(FrameworkElement), typeof(ToolpathLatheCannedTextView),
        new PropertyMetadata(null));

    [Localizability(LocalizationCategory.ToolTip)]
    public FrameworkElement AddButtonToolTip
    {
      get { return (FrameworkElement)GetValue(AddButtonToolTipProperty); }
      set { SetValue(AddButtonToolTipProperty, value); }
    }

    #endregion

    /// <summary>
    /// InitializeComponent must run before any named element from the markup is used.
    /// </summary>
    public ToolpathLatheCannedTextView()
    {
      InitializeComponent();
    }
  }
}
