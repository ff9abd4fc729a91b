using System;
using System.Windows;
using System.Windows.Controls;

namespace MyPhoneApp
{
    public partial class WebSearch
    {
        internal TextBox txt_SearchText;
        internal CheckBox chk_Web;
        internal CheckBox chk_Images;
        internal CheckBox chk_Videos;
        internal Button btn_Search;
        internal ScrollViewer ScrollViewerResult;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SearchControls/WebSearch.xaml", UriKind.Relative));
        }
    }
}
