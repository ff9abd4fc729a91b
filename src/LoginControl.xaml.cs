/*
 * Backs a user control that adds no behavior beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MyPhoneApp
{
    public partial class LoginControl : UserControl
    {
        public LoginControl()
        {
            // Named XAML elements stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}
