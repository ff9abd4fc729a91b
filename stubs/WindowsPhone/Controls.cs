// Stand-in for the Windows Phone controls that the views use: they hold their values and draw nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal override void OnTap()
        {
            base.OnTap();
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class CheckBox : ContentControl
    {
        private bool? isChecked = false;
        /// <summary>
        /// Only Checked is raised here, because this stub has no Unchecked event, which the
        /// Silverlight CheckBox has.
        /// </summary>
        public event RoutedEventHandler Checked;

        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                bool becomesChecked = value == true && isChecked != true;
                isChecked = value;
                if (becomesChecked && Checked != null)
                    Checked(this, new RoutedEventArgs());
            }
        }

        internal override void OnTap()
        {
            IsChecked = IsChecked != true;
            base.OnTap();
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : TextBlock
    {
    }

    public class PasswordBox : FrameworkElement
    {
    }

    public class Image : FrameworkElement
    {
        public string Source { get; set; }
    }

    public class ListBox : FrameworkElement
    {
        private IEnumerable itemsSource;
        internal UIElement[] Items = new UIElement[0];

        public DataTemplate ItemTemplate { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                // Items are built at once from ItemTemplate, so the template must be set first,
                // and setting null throws here, unlike Silverlight, where a null ItemsSource
                // clears the list.
                Items = value.Cast<object>().Select(item => (UIElement)Xaml.Create(ItemTemplate.Element, ItemTemplate.Root, item)).ToArray();
            }
        }
    }
}
