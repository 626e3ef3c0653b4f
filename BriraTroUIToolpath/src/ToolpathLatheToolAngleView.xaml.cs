/*
 * Code-behind for a user control that exposes three dependency properties a parent can set or
 * bind: a flag, header text and a header tool tip. Each CLR wrapper only forwards to SetValue and
 * GetValue. Bindings and styles that bypass the wrapper therefore see the same stored value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BriraTro.UI.Toolpath
{
    /// <summary>
    /// Interaction logic for ToolpathLatheToolAngleView.xaml
    /// </summary>
    public partial class ToolpathLatheToolAngleView : UserControl
    {
        /// <summary>
        /// The flag reads false until a parent sets it.
        /// </summary>
        public static readonly DependencyProperty HasCheckBoxProperty =
            DependencyProperty.Register("HasCheckBox", typeof(Boolean), typeof(ToolpathLatheToolAngleView), new PropertyMetadata(false));

        public ToolpathLatheToolAngleView()
        {
            this.InitializeComponent();
        }

        public Boolean HasCheckBox
        {
            set { SetValue(HasCheckBoxProperty, value); }
            get { return (Boolean)GetValue(HasCheckBoxProperty); }
        }

        /// <summary>
        /// Defaults to an empty string, so an unset header yields "" rather than null.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(String), typeof(ToolpathLatheToolAngleView), new PropertyMetadata(string.Empty));


        [Localizability(LocalizationCategory.Text)]
        public String HeaderText
        {
            set { SetValue(HeaderTextProperty, value); }
            get { return (String)GetValue(HeaderTextProperty); }
        }

        /// <summary>
        /// Typed as Object so that any content, not only text, can be the tool tip; defaults to
        /// null.
        /// </summary>
        public static readonly DependencyProperty HeaderToolTipProperty =
            DependencyProperty.Register("HeaderToolTip", typeof(Object), typeof(ToolpathLatheToolAngleView),
                new PropertyMetadata(null));

        [Localizability(LocalizationCategory.ToolTip)]
        public Object HeaderToolTip
        {
            set { SetValue(HeaderToolTipProperty, value); }
            get { return GetValue(HeaderToolTipProperty); }
        }
    }
}
