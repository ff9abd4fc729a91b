using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace MyPhoneApp.SearchControls
{
    public partial class WebResult : UserControl
    {
        public WebResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a tapped link through the search page that shows this list
        /// </summary>
        private void Link_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            ((WebSearch)((PhoneApplicationFrame)Application.Current.RootVisual).Content).Link_Tap(sender, e);
        }
    }
}
