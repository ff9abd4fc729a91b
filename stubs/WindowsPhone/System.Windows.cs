// Stand-in for the Windows Phone (Silverlight) base types: they hold their values and draw nothing.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

[assembly: InternalsVisibleTo("MyPhoneApp.Tests")]

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Fill(component, Xaml.Read(component.GetType().Assembly, resourceLocator), component, null);
        }
    }

    public class DependencyObject
    {
        public Threading.Dispatcher Dispatcher
        {
            get { return Threading.Dispatcher.UI; }
        }
    }

    public class UIElement : DependencyObject
    {
        public event EventHandler<Input.GestureEventArgs> Tap;

        internal virtual void OnTap()
        {
            if (Tap != null)
                Tap(this, new Input.GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public event RoutedEventHandler Loaded;

        internal void OnLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    public class DataTemplate
    {
        internal XElement Element;
        internal object Root;
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal static readonly Dispatcher UI = new Dispatcher();
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Only queues the action and returns nothing, unlike Silverlight, which returns a
        /// DispatcherOperation and runs the action on the UI thread; here it runs only when RunNext
        /// takes it.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            queue.Add(a);
        }

        internal bool RunNext(int milliseconds)
        {
            Action a;
            if (!queue.TryTake(out a, milliseconds))
                return false;
            a();
            return true;
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public sealed class NavigationService
    {
        public bool Navigate(Uri source)
        {
            ((PhoneApplicationFrame)Application.Current.RootVisual).Navigate(source);
            return true;
        }
    }
}

// Namespaces that the app imports and uses nothing from.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}
