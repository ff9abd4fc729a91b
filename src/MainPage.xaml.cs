using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Media.Animation;

namespace MyPhoneApp
{
    public partial class MainPage : PhoneApplicationPage
    {
        #region Constructors
        public MainPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Initial Navigation Methods

        /// <summary>
        /// Provides the initinal animiation for the page when its first loaded
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            //Provides a SlideTransition control to do the initial animation
            SlideTransition SlideUpTransition = new SlideTransition();
            // The home page plays the same slide-up entry animation as the search page.
            SlideUpTransition.Mode = SlideTransitionMode.SlideUpFadeIn;

            //Get the main phone's content(view)
            PhoneApplicationPage phoneApplicationPage = (PhoneApplicationPage)
                ((PhoneApplicationFrame)Application.Current.RootVisual).Content;

            //Animate the page
            ITransition trans = SlideUpTransition.GetTransition(phoneApplicationPage);
            // Stopping the transition when it completes releases it. The handler is attached
            // before Begin so the event is not missed.
            trans.Completed += delegate
            {
                trans.Stop();
            };
            trans.Begin();
        }

        /// <summary>
        /// Provides the transition(slide right) animation for the page when navigating to another page
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            //Provides a SlideTransition control to do the initial animation
            SlideTransition slideRightTransition = new SlideTransition();
            // The slide-right exit mirrors the slide-up entry.
            slideRightTransition.Mode = SlideTransitionMode.SlideRightFadeOut;

            //Get the main phone's content(view)
            PhoneApplicationPage phoneApplicationPage = (PhoneApplicationPage)
                ((PhoneApplicationFrame)Application.Current.RootVisual).Content;

            //Animate the page
            ITransition trans = slideRightTransition.GetTransition(phoneApplicationPage);
            trans.Completed += delegate
            {
                trans.Stop();
            };
            trans.Begin();
        }
        #endregion

        public static void changeControl()
        {    }

        #region navigation methods
        /// <summary>
        /// Method to navigate to the map search tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_Maps_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Paths are relative to the app root and must match where the page's XAML file sits,
            // or navigation fails at run time.
            this.NavigationService.Navigate(new Uri("/MapControls/MapSearch.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Method to navigate to the web search tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_Search_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // The search page's XAML lives under SearchControls, so this path has to follow it if
            // the file moves.
            this.NavigationService.Navigate(new Uri("/SearchControls/WebSearch.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Method to navigate to the translator tap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_Translator_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // The translator page is reached by its XAML path under TranslatorControls; each tile
            // on the home page opens one feature page.
            this.NavigationService.Navigate(new Uri("/TranslatorControls/Translator.xaml", UriKind.Relative));
        }
        #endregion

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
