// Stand-in for the Windows Phone pages, frame, transitions and tasks: the frame navigates for real,
// a transition prints what it would play and the browser task prints the link it would open.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UserControl
    {
        public NavigationService NavigationService
        {
            get { return new NavigationService(); }
        }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        /// <summary>
        /// Opens the page whose XAML the Uri names, as its x:Class or else as its root element
        /// </summary>
        public void Navigate(Uri source)
        {
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = Xaml.Read(app, source);
            XAttribute pageClass = xaml.Attribute(Xaml.X + "Class");
            PhoneApplicationPage page = (PhoneApplicationPage)(pageClass == null ? Xaml.Create(xaml, null, null)
                : Activator.CreateInstance(app.GetType(pageClass.Value)));
            if (Content != null)
                ((PhoneApplicationPage)Content).OnNavigatedFrom(new NavigationEventArgs());
            Content = page;
            page.OnNavigatedTo(new NavigationEventArgs());
            page.OnLoaded();
        }
    }

    public enum SlideTransitionMode
    {
        SlideUpFadeIn,
        SlideRightFadeOut
    }

    public interface ITransition
    {
        event EventHandler Completed;
        void Begin();
        void Stop();
    }

    public class SlideTransition : ITransition
    {
        private UIElement element;
        public SlideTransitionMode Mode { get; set; }
        public event EventHandler Completed;

        public ITransition GetTransition(UIElement element)
        {
            this.element = element;
            return this;
        }

        public void Begin()
        {
            Console.WriteLine(Mode + " " + element.GetType());
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        public void Stop()
        {
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class WebBrowserTask
    {
        public string URL { get; set; }

        public void Show()
        {
            Console.WriteLine("browser opens " + URL);
        }
    }
}

// A namespace that the app imports and uses nothing from.
namespace Microsoft.Phone.Shell
{
    public class SystemTray
    {
    }
}
