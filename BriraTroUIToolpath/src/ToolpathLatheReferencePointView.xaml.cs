/*
 * WPF user control that exposes six string dependency properties (a label, two group names and
 * three radio-button captions) that a host sets to supply the view's text. Each property is a thin
 * CLR wrapper over GetValue and SetValue, registered with a null default. When the template is
 * applied, the base class's template handling runs first. Then each of the six properties is
 * passed to ThrowIfPropertyIsUnsetValue, one call apiece.
 */
using CNCSoftware.Controls;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// ToolpathLatheReferencePointView.xaml の相互作用ロジック
    /// </summary>
    public partial class ToolpathLatheReferencePointView : System.Windows.Controls.UserControl
    {
        public ToolpathLatheReferencePointView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Marked Text so that localization tools treat this value as translatable display text,
        /// unlike the two group-name properties below, which are NeverLocalize.
        /// </summary>
        [System.Windows.Localizability(System.Windows.LocalizationCategory.Text)]
        public string ReferencePointLabel
        {
            // The cast cannot fail on a wrong type, because the property is registered as string
            // and stored values are therefore a string or null. It returns null until something
            // sets a value.
            get { return (string)this.GetValue(ReferencePointLabelProperty); }
            set { this.SetValue(ReferencePointLabelProperty, value); }
        }
        /// <summary>
        /// Registered with null as the default and with no change callback or coercion, so setting
        /// the property only stores the value.
        /// </summary>
        public static readonly DependencyProperty ReferencePointLabelProperty =
            DependencyProperty.Register("ReferencePointLabel",typeof(string),typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The group-name properties are excluded from localization, so their values stay exactly
        /// as the host supplies them in every culture.
        /// </summary>
        [System.Windows.Localizability(System.Windows.LocalizationCategory.NeverLocalize)]
        public string CoordinatesGroupName
        {
            get { return (string)this.GetValue(CoordinatesGroupNameProperty); }
            set { this.SetValue(CoordinatesGroupNameProperty, value); }
        }
        public static readonly DependencyProperty CoordinatesGroupNameProperty =
            DependencyProperty.Register("CoordinatesGroupName", typeof(string), typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        [System.Windows.Localizability(System.Windows.LocalizationCategory.NeverLocalize)]
        public string PositioningGroupName
        {
            get { return (string)this.GetValue(PositioningGroupNameProperty); }
            set { this.SetValue(PositioningGroupNameProperty, value); }
        }
        public static readonly DependencyProperty PositioningGroupNameProperty =
            DependencyProperty.Register("PositioningGroupName", typeof(string), typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The three radio-button caption properties below follow the same pattern: translatable
        /// Text category, string type and null default.
        /// </summary>
        [System.Windows.Localizability(System.Windows.LocalizationCategory.Text)]
        public string BothRadioButtonContent
        {
            get { return (string)this.GetValue(BothRadioButtonContentProperty); }
            set { this.SetValue(BothRadioButtonContentProperty, value); }
        }
        public static readonly DependencyProperty BothRadioButtonContentProperty =
            DependencyProperty.Register("BothRadioButtonContent", typeof(string), typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        [System.Windows.Localizability(System.Windows.LocalizationCategory.Text)]
        public string AbsoluteRadioButtonContent
        {
            get { return (string)this.GetValue(AbsoluteRadioButtonContentProperty); }
            set { this.SetValue(AbsoluteRadioButtonContentProperty, value); }
        }
        public static readonly DependencyProperty AbsoluteRadioButtonContentProperty =
            DependencyProperty.Register("AbsoluteRadioButtonContent", typeof(string), typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        [System.Windows.Localizability(System.Windows.LocalizationCategory.Text)]
        public string IncrementalRadioButtonContent
        {
            get { return (string)this.GetValue(IncrementalRadioButtonContentProperty); }
            set { this.SetValue(IncrementalRadioButtonContentProperty, value); }
        }
        public static readonly DependencyProperty IncrementalRadioButtonContentProperty =
            DependencyProperty.Register("IncrementalRadioButtonContent", typeof(string), typeof(ToolpathLatheReferencePointView),
                 new FrameworkPropertyMetadata(null));

        public override void OnApplyTemplate()
        {
            // The base call comes first, so the property checks happen only after the framework's
            // own template handling has run.
            base.OnApplyTemplate();

            // Any new property added to this view that must be checked needs its own matching call
            // in this list.
            this.ThrowIfPropertyIsUnsetValue(ReferencePointLabelProperty);
            this.ThrowIfPropertyIsUnsetValue(CoordinatesGroupNameProperty);
            this.ThrowIfPropertyIsUnsetValue(PositioningGroupNameProperty);
            this.ThrowIfPropertyIsUnsetValue(BothRadioButtonContentProperty);
            this.ThrowIfPropertyIsUnsetValue(AbsoluteRadioButtonContentProperty);
            this.ThrowIfPropertyIsUnsetValue(IncrementalRadioButtonContentProperty);
        }
    }
}
