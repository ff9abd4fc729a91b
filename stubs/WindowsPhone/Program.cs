// Stand-in for the phone itself: starts the app, shows its page as text and takes taps and typing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;

static class Phone
{
    /// <summary>
    /// mono WindowsPhone.exe MyPhoneApp.dll, then lines of: tap TARGET, type TARGET TEXT, quit
    /// </summary>
    static void Main(string[] args)
    {
        BingSearch.Start();
        Assembly app = Assembly.LoadFrom(args[0]);
        Activator.CreateInstance(app.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
        Print();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
            Print();
            while (Application.Current.RootVisual.Dispatcher.RunNext(2000))
                Print();
        }
    }

    /// <summary>
    /// Taps an element, or types text into it; the target is an x:Name or a #number on the screen
    /// </summary>
    internal static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3);
        UIElement target = Find(words.Length > 1 ? words[1] : "");
        if (target == null)
            Console.WriteLine("no such element: " + line);
        else if (words[0] == "tap")
            target.OnTap();
        else if (words[0] == "type")
            ((TextBox)target).Text = words.Length > 2 ? words[2] : "";
    }

    internal static UIElement Find(string target)
    {
        return Screen(new StringBuilder()).Where((e, i) => "#" + i == target || ((FrameworkElement)e).Name == target).FirstOrDefault();
    }

    internal static void Print()
    {
        StringBuilder text = new StringBuilder();
        Screen(text);
        Console.WriteLine(text);
    }

    /// <summary>
    /// Writes the page as a tree of numbered elements, and lists them in that order
    /// </summary>
    private static List<UIElement> Screen(StringBuilder text)
    {
        List<UIElement> elements = new List<UIElement>();
        Walk(Application.Current.RootVisual, "", elements, text);
        return elements;
    }

    private static void Walk(UIElement e, string indent, List<UIElement> elements, StringBuilder text)
    {
        ContentControl control = e as ContentControl;
        object shown = e is TextBlock ? ((TextBlock)e).Text : control == null ? null
            : e is CheckBox ? (((CheckBox)e).IsChecked == true ? "[x] " : "[ ] ") + control.Content : control.Content as string;
        text.AppendLine(indent + "#" + elements.Count + " " + e.GetType().Name + " " + ((FrameworkElement)e).Name + " " + shown);
        elements.Add(e);
        IEnumerable<UIElement> parts = e is Panel ? (IEnumerable<UIElement>)((Panel)e).Children : e is ListBox ? ((ListBox)e).Items
            : control != null && control.Content is UIElement ? new[] { (UIElement)control.Content } : new UIElement[0];
        foreach (UIElement part in parts)
            Walk(part, indent + "  ", elements, text);
    }
}
