using System;
using System.Net;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Data.Services.Client;
using Microsoft.Phone.Controls;
using MyPhoneApp.SearchControls;
using System.Windows.Documents;
using Microsoft.Phone.Tasks;

namespace MyPhoneApp
{
    public partial class WebSearch : PhoneApplicationPage
    {
        /// <summary>
        /// These three types have no members and are nested inside the page class, so they are
        /// referred to as WebSearch.WebSearchSettings and so on.
        /// </summary>
        public class WebSearchSettings
        {
        }
        public class ImageSearchSettings
        {
        }
        public class VideoSearchSettings
        {
        }

        #region Constructors
        public WebSearch()
        {
            InitializeComponent();
        }
        #endregion

        #region Navigation Methods
        /// <summary>
        /// Provides the initinal animiation for the page when its first loaded
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            //Provides a SlideTransition control to do the initial animation
            SlideTransition SlideUpTransition = new SlideTransition();
            // SlideUpFadeIn plays as the page arrives, so the page slides up into view instead of
            // appearing at once.
            SlideUpTransition.Mode = SlideTransitionMode.SlideUpFadeIn;

            //Get the main phone's content(view)
            PhoneApplicationPage phoneApplicationPage = (PhoneApplicationPage)
                ((PhoneApplicationFrame)Application.Current.RootVisual).Content;

            //Animate the page
            ITransition trans = SlideUpTransition.GetTransition(phoneApplicationPage);
            // The handler captures trans and stops it once it has played; it is attached before
            // Begin so the Completed event cannot be missed.
            trans.Completed += delegate
            {
                trans.Stop();
            };
            // Begin runs after the handler is attached, so a transition that finishes quickly
            // still raises Completed into a subscribed handler.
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
            // SlideRightFadeOut is the leaving counterpart of the arrival animation.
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

        /// <summary>
        /// The three Checked handlers act as a radio group and keep at most one type checked.
        /// Unchecking a box raises none of them, so all three can end up unchecked.
        /// </summary>
        private void chk_Web_Checked(object sender, RoutedEventArgs e)
        {
            chk_Videos.IsChecked = false;
            chk_Images.IsChecked = false;
        }

        private void chk_Images_Checked(object sender, RoutedEventArgs e)
        {
            chk_Videos.IsChecked = false;
            chk_Web.IsChecked = false;
        }

        private void chk_Videos_Checked(object sender, RoutedEventArgs e)
        {
            chk_Web.IsChecked = false;
            chk_Images.IsChecked = false;
        }

        #region Search Methods

        /// <summary>
        /// Method to perform bing search the search item (either web, image, video)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Search_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new container is built on every click, so each search runs in its own data
                // service context with no state left from an earlier one.
                BingSearchContainer bingContainer = new BingSearchContainer(new
                    Uri("https://api.datamarket.azure.com/Data.ashx/Bing/Search/v1"));
                string accountkey = "YOUR_BING_ACCOUNT_KEY";
                // The service takes the account key as both the user name and the password.
                bingContainer.Credentials = new NetworkCredential(accountkey, accountkey);

                // IsChecked is a bool?, and Value assumes the box was never left in the
                // indeterminate state. Web is tested first, so it wins if more than one box is
                // somehow checked.
                if (chk_Web.IsChecked.Value)
                {
                    // The text is trimmed so leading or trailing spaces are not sent. The strings
                    // are the option flags and the en-IN market, and the nulls leave the optional
                    // filters unset.
                    var webResultQuery = bingContainer.Web(txt_SearchText.Text.Trim(),
                        "EnableHighlighting", "DisableQueryAlterations", "en-IN",
                        null, null, null, null);
                    // The query is passed as the async state so the callback can call EndExecute
                    // on the same object that started the request.
                    webResultQuery.BeginExecute(WebResultLoadedCallback, webResultQuery);
                }
                else if (chk_Images.IsChecked.Value)
                {
                    var imgResultQuery = bingContainer.Image(txt_SearchText.Text.Trim(),
                        "EnableHighlighting", "en-IN",
                        null, null, null, string.Empty);
                    imgResultQuery.BeginExecute(ImageResultLoadedCallback, imgResultQuery);
                }
                else if(chk_Videos.IsChecked.Value)
                {
                    var videoResultQuery = bingContainer.Video(txt_SearchText.Text.Trim(),
                        null, "en-IN",
                        null, null, null, null, null);
                    videoResultQuery.BeginExecute(VideoResultLoadedCallback, videoResultQuery);
                }
                else
                {
                    // With no type checked the search falls back to web results, using the same
                    // arguments as the web branch.
                    var webResultQuery = bingContainer.Web(txt_SearchText.Text.Trim(),
                        "EnableHighlighting", "DisableQueryAlterations", "en-IN",
                        null, null, null, null);
                    webResultQuery.BeginExecute(WebResultLoadedCallback, webResultQuery);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Call back method that will be called when web search results are loaded
        /// </summary>
        /// <param name="ar"></param>
        private void WebResultLoadedCallback(IAsyncResult ar)
        {
            // This runs on a background thread, not the UI thread. The cast has to match the
            // element type of the query that BeginExecute started.
            var resultQuery = (DataServiceQuery<WebResult>)ar.AsyncState;
            resultQuery.IncludeTotalCount();
            try
            {
                var result = resultQuery.EndExecute(ar);
                // The response can only be enumerated once, so it is copied into a list here, off the
                // UI thread, before the list is handed to the dispatcher.
                List<WebResult> webResult = result.ToList();
                // Page controls may only be touched on the UI thread, so the result control is
                // built and attached through the Dispatcher.
                Dispatcher.BeginInvoke(() =>
                {
                    try
                    {
                        // A new result control is created for each search and replaces whatever
                        // the scroll viewer held before.
                        SearchControls.WebResult wr = new SearchControls.WebResult();
                        // The control takes the scroll viewer's size so the list fills the visible
                        // result area.
                        wr.Height = ScrollViewerResult.Height;
                        wr.Width = ScrollViewerResult.Width;
                        wr.ListBox_Result.ItemsSource = webResult; //Update the GUI Search ListBox with search results
                        ScrollViewerResult.Content = wr;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Call back method that will be called when image search results are loaded
        /// </summary>
        /// <param name="ar"></param>
        private void ImageResultLoadedCallback(IAsyncResult ar)
        {
            var resultQuery = (DataServiceQuery<ImageResult>)ar.AsyncState;
            // Image results are copied into a list the same way as web results, before the UI
            // thread uses them.
            try
            {
                var result = resultQuery.EndExecute(ar);
                List<ImageResult> imgResult = result.ToList();
                Dispatcher.BeginInvoke(() =>
                  {
                      try
                      {
                          SearchControls.ImageResult img_Result = new SearchControls.ImageResult();
                          img_Result.Height = ScrollViewerResult.Height;
                          img_Result.Width = ScrollViewerResult.Width;
                          img_Result.ListBox_ImgResult.ItemsSource = imgResult;//Update the GUI Search ListBox with search results
                          ScrollViewerResult.Content = img_Result;
                      }
                      catch (Exception)
                      {
                      }
                  });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Call back method that will be called when video search results are loaded
        /// </summary>
        /// <param name="ar"></param>
        private void VideoResultLoadedCallback(IAsyncResult ar)
        {
            var resultQuery = (DataServiceQuery<VideoResult>)ar.AsyncState;
            try
            {
                var result = resultQuery.EndExecute(ar);
                List<VideoResult> videoResult = result.ToList();
                //Update the GUI Search ListBox with search results
                Dispatcher.BeginInvoke(() =>
                {
                    try
                    {
                        // Video results are shown in the same ImageResult control and its
                        // ListBox_ImgResult list that image search uses.
                        SearchControls.ImageResult img_Result = new SearchControls.ImageResult();
                        img_Result.Height = ScrollViewerResult.Height;
                        img_Result.Width = ScrollViewerResult.Width;
                        img_Result.ListBox_ImgResult.ItemsSource = videoResult;
                        ScrollViewerResult.Content = img_Result;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception e)
            {
            }
        }
        #endregion

        #region common methods
        /// <summary>
        /// Call the web browser to open the required url (link)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Link_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            try
            {
                // The sender must be a TextBlock whose text is the link. Show hands the trimmed
                // URL to the phone's browser, which leaves this app.
                WebBrowserTask webBrowserTask = new WebBrowserTask();
                //URL to be opened in the browser
                webBrowserTask.URL = (((TextBlock)sender).Text).Trim();
                webBrowserTask.Show();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
