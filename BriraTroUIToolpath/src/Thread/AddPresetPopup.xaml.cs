/*
 * Popup that closes on its OK or Cancel button and focuses the name text box each time it opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BriraTro.UI.Toolpath.Thread;

public partial class AddPresetPopup : Popup
{
    public AddPresetPopup()
    {
        void OnButtonClickEvent(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }

        InitializeComponent();

        // OK and Cancel share one handler that only sets IsOpen to false, so neither button does
        // anything else here.
        OKButton.Click += OnButtonClickEvent;
        CancelButton.Click += OnButtonClickEvent;
        Opened += (sender, e) => { NameTextBox.Focus(); };
    }
}
