/*
 * Code-behind for a WPF user control that exposes its display text as dependency properties, so
 * the text can be set or bound from outside. There are five string labels, for vector, feed rate,
 * add line, add arc and extend or shorten contour. Four of these also have a tooltip: vector, add
 * line, add arc and extend or shorten contour. The properties are independent and have no change
 * callbacks, so they can be set in any order, before or after the constructor runs.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheLeadView.xaml
    /// </summary>
    public partial class ToolpathLatheLeadView : UserControl
    {
        /// <summary>
        /// Tooltips are typed as object so they can hold plain text or any other tooltip content.
        /// They default to null, which leaves that header with no tooltip until a value is
        /// supplied.
        /// </summary>
        public static readonly DependencyProperty VectorHeaderToolTipProperty = DependencyProperty.Register(
            "VectorHeaderToolTip", 
            typeof(object), 
            typeof(ToolpathLatheLeadView), 
            new PropertyMetadata(null));

        /// <summary>
        /// This attribute tags the property as tooltip content for WPF localization tooling; the
        /// label properties use the Text category instead.
        /// </summary>
        [Localizability(LocalizationCategory.ToolTip)]
        public object VectorHeaderToolTip
        {
            // Like every wrapper here, this one only forwards to GetValue or SetValue. Bindings,
            // styles and XAML setters reach the property store directly, so logic added to a
            // wrapper would not run for them.
            get { return GetValue(VectorHeaderToolTipProperty); }
            set { SetValue(VectorHeaderToolTipProperty, value); }
        }
        
        /// <summary>
        /// Each label defaults to a fixed English word, and that word is shown whenever no value is
        /// set or bound.
        /// </summary>
        public static readonly DependencyProperty VectorLabelProperty = DependencyProperty.Register(
            "VectorLabel", 
            typeof(string), 
            typeof(ToolpathLatheLeadView), 
            new FrameworkPropertyMetadata("Vector"));

        [Localizability(LocalizationCategory.Text)]
        public string VectorLabel
        {
            // This cast cannot fail for a non-null value, because the property was registered with
            // type string and WPF rejects values of other types.
            get { return (string)GetValue(VectorLabelProperty); }
            set { SetValue(VectorLabelProperty, value); }
        }

        /// <summary>
        /// Feed rate is the only label registered here without a matching header tooltip property.
        /// </summary>
        public static readonly DependencyProperty FeedRateLabelProperty = DependencyProperty.Register(
            "FeedRateLabel",
            typeof(string),
            typeof(ToolpathLatheLeadView),
            new FrameworkPropertyMetadata("FeedRate"));

        [Localizability(LocalizationCategory.Text)]
        public string FeedRateLabel
        {
            get { return (string)GetValue(FeedRateLabelProperty); }
            set { SetValue(FeedRateLabelProperty, value); }
        }
        
        public static readonly DependencyProperty AddLineHeaderToolTipProperty = DependencyProperty.Register(
            "AddLineHeaderToolTip", 
            typeof(object), 
            typeof(ToolpathLatheLeadView), 
            new PropertyMetadata(null));

        [Localizability(LocalizationCategory.ToolTip)]
        public object AddLineHeaderToolTip
        {
            get { return GetValue(AddLineHeaderToolTipProperty); }
            set { SetValue(AddLineHeaderToolTipProperty, value); }
        }
        
        public static readonly DependencyProperty AddLineLabelProperty = DependencyProperty.Register(
            "AddLineLabel", 
            typeof(string), 
            typeof(ToolpathLatheLeadView), 
            new FrameworkPropertyMetadata("AddLine"));

        [Localizability(LocalizationCategory.Text)]
        public string AddLineLabel
        {
            get { return (string)GetValue(AddLineLabelProperty); }
            set { SetValue(AddLineLabelProperty, value); }
        }
        
        public static readonly DependencyProperty AddArcHeaderToolTipProperty = DependencyProperty.Register(
            "AddArcHeaderToolTip", 
            typeof(object), 
            typeof(ToolpathLatheLeadView), 
            new PropertyMetadata(null));

        [Localizability(LocalizationCategory.ToolTip)]
        public object AddArcHeaderToolTip
        {
            get { return GetValue(AddArcHeaderToolTipProperty); }
            set { SetValue(AddArcHeaderToolTipProperty, value); }
        }
        
        public static readonly DependencyProperty AddArcLabelProperty = DependencyProperty.Register(
            "AddArcLabel", 
            typeof(string), 
            typeof(ToolpathLatheLeadView), 
            new FrameworkPropertyMetadata("AddArc"));

        [Localizability(LocalizationCategory.Text)]
        public string AddArcLabel
        {
            get { return (string)GetValue(AddArcLabelProperty); }
            set { SetValue(AddArcLabelProperty, value); }
        }
        
        /// <summary>
        /// The registered name must match the wrapper name exactly, or XAML and bindings that use
        /// the wrapper name will not find the property.
        /// </summary>
        public static readonly DependencyProperty ExtendOrShortenContourHeaderToolTipProperty = DependencyProperty.Register(
            "ExtendOrShortenContourHeaderToolTip", 
            typeof(object), 
            typeof(ToolpathLatheLeadView), 
            new PropertyMetadata(null));

        [Localizability(LocalizationCategory.ToolTip)]
        public object ExtendOrShortenContourHeaderToolTip
        {
            get { return GetValue(ExtendOrShortenContourHeaderToolTipProperty); }
            set { SetValue(ExtendOrShortenContourHeaderToolTipProperty, value); }
        }
        
        public static readonly DependencyProperty ExtendOrShortenContourLabelProperty = DependencyProperty.Register(
            "ExtendOrShortenContourLabel", 
            typeof(string), 
            typeof(ToolpathLatheLeadView), 
            new FrameworkPropertyMetadata("ExtendOrShortenContour"));

        [Localizability(LocalizationCategory.Text)]
        public string ExtendOrShortenContourLabel
        {
            get { return (string)GetValue(ExtendOrShortenContourLabelProperty); }
            set { SetValue(ExtendOrShortenContourLabelProperty, value); }
        }

        public ToolpathLatheLeadView()
        {
            // This call loads the matching XAML into the control, so it must run before any named
            // element from that markup is used.
            InitializeComponent();
        }
    }
}
