/*
 * Popup that closes when either OK or Cancel is clicked and puts keyboard focus in the name box
 * whenever it opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BriraTro.UI.Toolpath.Thread;

public partial class AddCategoryPopup : Popup
{
    public AddCategoryPopup()
    {
        void OnButtonClickEvent(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }

        InitializeComponent();

        // One handler serves both buttons and only closes the popup, so OK and Cancel act the same
        // here.
        OKButton.Click += OnButtonClickEvent;
        CancelButton.Click += OnButtonClickEvent;
        Opened += (sender, e) => { NameTextBox.Focus(); };
    }
}
