using System;
using System.Windows;
using System.Windows.Controls;

namespace MyPhoneApp.SearchControls
{
    public partial class ImageResult
    {
        internal ListBox ListBox_ImgResult;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SearchControls/ImageResult.xaml", UriKind.Relative));
        }
    }
}
