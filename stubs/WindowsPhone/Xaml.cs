// Stand-in for the XAML parser: builds the element tree of a view from its markup.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

static class Xaml
{
    internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    internal static XElement Read(Assembly assembly, Uri uri)
    {
        return XElement.Load(assembly.GetManifestResourceStream(uri.OriginalString.TrimStart('/')));
    }

    /// <summary>
    /// Creates the element with its handlers on root (else on itself) and its bindings to item
    /// </summary>
    internal static object Create(XElement e, object root, object item)
    {
        string ns = e.Name.NamespaceName, name = e.Name.LocalName;
        Type type = ns.StartsWith("clr-namespace:")
            ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(ns.Substring(14).Split(';')[0] + "." + name)).First(t => t != null)
            : typeof(Xaml).Assembly.GetTypes().First(t => t.Name == name);
        if (type == typeof(DataTemplate))
            return new DataTemplate { Element = e.Elements().First(), Root = root };
        object o = Activator.CreateInstance(type);
        Fill(o, e, root ?? o, item);
        return o;
    }

    internal static void Fill(object o, XElement e, object root, object item)
    {
        // Among prefixed attributes only x:Name takes effect, and only {Binding Name} with a bare
        // property name is resolved against item; any other markup extension reaches the property
        // as plain text, unlike the XAML parser, which evaluates it.
        foreach (XAttribute a in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
        {
            string name = a.Name.LocalName;
            EventInfo handler = o.GetType().GetEvent(name);
            if (a.Name == X + "Name")
            {
                ((FrameworkElement)o).Name = a.Value;
                FieldInfo field = root.GetType().GetField(a.Value, Members);
                if (field != null)
                    field.SetValue(root, o);
            }
            else if (a.Name.Namespace != XNamespace.None)
                continue;
            else if (handler != null)
                handler.AddEventHandler(o, Delegate.CreateDelegate(handler.EventHandlerType, root, root.GetType().GetMethod(a.Value, Members)));
            else if (a.Value.StartsWith("{Binding "))
                Set(o, name, item.GetType().GetProperty(a.Value.Substring(9).TrimEnd('}')).GetValue(item, null));
            else
                Set(o, name, a.Value);
        }
        foreach (XElement child in e.Elements())
        {
            string[] property = child.Name.LocalName.Split('.');
            if (property.Length == 2)
                Set(o, property[1], Create(child.Elements().First(), root, item));
            else if (o is Panel)
                ((Panel)o).Children.Add((UIElement)Create(child, root, item));
            else
                Set(o, "Content", Create(child, root, item));
        }
    }

    private static void Set(object o, string name, object value)
    {
        PropertyInfo property = o.GetType().GetProperty(name);
        if (value is string && !property.PropertyType.IsAssignableFrom(typeof(string)))
            value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)value);
        property.SetValue(o, value, null);
    }
}
