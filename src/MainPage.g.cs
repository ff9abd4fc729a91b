using System;
using System.Windows;
using System.Windows.Controls;

namespace MyPhoneApp
{
    public partial class MainPage
    {
        internal Image img_Maps;
        internal Image img_Search;
        internal Image img_Translator;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
