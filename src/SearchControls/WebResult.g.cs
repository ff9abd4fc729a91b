using System;
using System.Windows;
using System.Windows.Controls;

namespace MyPhoneApp.SearchControls
{
    public partial class WebResult
    {
        internal ListBox ListBox_Result;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SearchControls/WebResult.xaml", UriKind.Relative));
        }
    }
}
