using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace MyPhoneApp
{
    public class App : Application
    {
        /// <summary>
        /// Starts the app on the home page
        /// </summary>
        public App()
        {
            PhoneApplicationFrame RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
            RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
