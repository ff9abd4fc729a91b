using System;
using System.Windows;

namespace MyPhoneApp
{
    public partial class LoginControl
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/LoginControl.xaml", UriKind.Relative));
        }
    }
}
