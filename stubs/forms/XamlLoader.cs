// Stand-in for the Xamarin.Forms XAML loader: reads the embedded .xaml whose x:Class matches, creates
// the elements, sets declared properties, wires events to the root's methods and evaluates the markup
// extensions ({Binding}, {x:Static}, {x:Type}, {RelativeSource}). Attributes and property elements that
// the element's type doesn't declare (the visual ones) are skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    public static class Extensions
    {
        static readonly Dictionary<Type, XElement> documents = new Dictionary<Type, XElement>();

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            if (!documents.TryGetValue(callingType, out var root))
            {
                var assembly = callingType.Assembly;
                root = assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml"))
                    .Select(n => XDocument.Load(assembly.GetManifestResourceStream(n)).Root)
                    .FirstOrDefault(e => (string)e.Attribute(XamlLoader.X + "Class") == callingType.FullName)
                    ?? throw new XamlParseException("No XAML for " + callingType.FullName);
                documents[callingType] = root;
            }
            var names = (view as Element)?.NameScope ?? new Dictionary<string, object>();
            new XamlLoader(view, names).Fill(view, root);
            return view;
        }
    }

    sealed class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string FormsNamespace = "http://xamarin.com/schemas/2014/forms";
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly object Skip = new object();

        readonly object root;
        readonly Dictionary<string, object> names;

        public XamlLoader(object root, Dictionary<string, object> names)
        {
            this.root = root;
            this.names = names;
        }

        static Type FindType(string ns, string name)
        {
            string fullName = ns == FormsNamespace ? "Xamarin.Forms." + name
                : ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] + "." + name : null;
            if (fullName == null)
                return null;
            if (!types.TryGetValue(fullName, out var type))
                types[fullName] = type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            return type;
        }

        static Type FindType(string qualifiedName, XElement context)
        {
            var parts = qualifiedName.Split(':');
            var ns = parts.Length == 2 ? context.GetNamespaceOfPrefix(parts[0]) : context.GetDefaultNamespace();
            return FindType(ns?.NamespaceName ?? "", parts.Last());
        }

        static PropertyInfo FindProperty(Type type, string name) => type.GetProperties().FirstOrDefault(p => p.Name == name);

        object Create(XElement element)
        {
            var type = FindType(element.Name.NamespaceName, element.Name.LocalName)
                ?? throw new XamlParseException($"Type {element.Name.LocalName} not found in {element.Name.NamespaceName}");
            object value;
            if (type == typeof(DataTemplate))
            {
                var content = element.Elements().Single();
                value = new DataTemplate(() => new XamlLoader(root, new Dictionary<string, object>()).Create(content));
                var name = (string)element.Attribute(X + "Name");
                if (name != null)
                    names[name] = value;
                return value;
            }
            value = Activator.CreateInstance(type);
            Fill(value, element);
            return value;
        }

        public void Fill(object target, XElement element)
        {
            foreach (var attribute in element.Attributes())
                SetAttribute(target, attribute);
            var contentName = target.GetType().GetCustomAttribute<ContentPropertyAttribute>()?.Name;
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                    SetPropertyElement(target, child);
                else if (contentName != null)
                    Assign(target, FindProperty(target.GetType(), contentName), Create(child));
                else
                    throw new XamlParseException($"{target.GetType().Name} has no content property for {child.Name.LocalName}");
            }
        }

        static void Assign(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list && !property.PropertyType.IsInstanceOfType(value))
                list.Add(value);
            else
                property.SetValue(target, ConvertTo(value, property.PropertyType));
        }

        void SetPropertyElement(object target, XElement element)
        {
            var parts = element.Name.LocalName.Split('.');
            var owner = FindType(element.Name.NamespaceName, parts[0]);
            if (owner == null)
                return;
            var children = element.Elements().ToList();
            var property = owner.IsInstanceOfType(target) ? FindProperty(target.GetType(), parts[1]) : null;
            if (property != null)
            {
                foreach (var child in children)
                    Assign(target, property, Create(child));
                return;
            }
            var setter = owner.GetMethod("Set" + parts[1], BindingFlags.Public | BindingFlags.Static);
            if (setter != null)
                setter.Invoke(null, new[] { target, Create(children.Single()) });
        }

        void SetAttribute(object target, XAttribute attribute)
        {
            if (attribute.IsNamespaceDeclaration)
                return;
            if (attribute.Name.Namespace == X)
            {
                if (attribute.Name.LocalName == "Name")
                    names[attribute.Value] = target;
                return;
            }
            var name = attribute.Name.LocalName;
            if (name.Contains('.'))
            {
                var parts = name.Split('.');
                // Attached properties in attributes are looked up only among Xamarin.Forms types
                // here, whatever prefix the attribute carries, whereas Xamarin.Forms resolves the
                // prefix to its own namespace.
                var setter = FindType(FormsNamespace, parts[0])?.GetMethod("Set" + parts[1], BindingFlags.Public | BindingFlags.Static);
                if (setter != null)
                    setter.Invoke(null, new[] { target, ConvertTo(attribute.Value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            var type = target.GetType();
            var ev = type.GetEvent(name);
            if (ev != null)
            {
                var handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw new XamlParseException($"No method {attribute.Value} on {root.GetType().Name} for the event {name}");
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, root, handler));
                return;
            }
            var property = FindProperty(type, name);
            // An attribute naming no property, event or attached property is ignored here, whereas
            // Xamarin.Forms reports it as an error.
            if (property == null)
                return;
            var value = IsMarkup(attribute.Value) ? Markup(attribute.Value, attribute.Parent) : attribute.Value;
            if (value == Skip)
                return;
            if (value is Binding binding)
            {
                var field = type.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                    ?? throw new XamlParseException($"{type.Name}.{name} is not bindable");
                ((BindableObject)target).SetBinding((BindableProperty)field.GetValue(null), binding);
            }
            else
                property.SetValue(target, ConvertTo(value, property.PropertyType));
        }

        /// <summary>
        /// Only enums, GridLength, bool and types that Convert.ChangeType handles can be converted
        /// here; Xamarin.Forms also applies the TypeConverter declared on the property or its type,
        /// such as the ones for Color or Thickness.
        /// </summary>
        static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (!(value is string text))
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(GridLength))
                return GridLength.Parse(text);
            if (type == typeof(bool))
                return bool.Parse(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static bool IsMarkup(string text) => text.Length > 2 && text[0] == '{' && char.IsLetter(text[1]) && text.EndsWith("}");

        /// <summary>Evaluates a markup extension such as {Binding Path, StringFormat='{0:F2}'}.</summary>
        object Markup(string text, XElement context)
        {
            var inner = text.Substring(1, text.Length - 2).Trim();
            int space = inner.IndexOfAny(new[] { ' ', '\t', '\r', '\n' });
            var name = space < 0 ? inner : inner.Substring(0, space);
            var args = Arguments(space < 0 ? "" : inner.Substring(space + 1));
            object Value(string raw)
            {
                raw = raw.Trim();
                if (raw.StartsWith("'"))
                    raw = Unquote(raw);
                return IsMarkup(raw) ? Markup(raw, context) : raw;
            }
            switch (name.Split(':').Last())
            {
                case "Binding":
                    var binding = new Binding();
                    foreach (var (key, raw) in args)
                    {
                        // Only Path, Mode, StringFormat and Source are accepted here;
                        // Xamarin.Forms bindings also take Converter, ConverterParameter,
                        // FallbackValue, TargetNullValue and others, which throw in this stub.
                        switch (key ?? "Path")
                        {
                            case "Path": binding.Path = (string)Value(raw); break;
                            case "Mode": binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), raw.Trim()); break;
                            case "StringFormat": binding.StringFormat = (string)Value(raw); break;
                            case "Source": binding.Source = Value(raw); break;
                            default: throw new XamlParseException("Unknown binding argument " + key);
                        }
                    }
                    return binding;
                case "Static":
                    var member = args.Single().Item2.Trim();
                    int dot = member.LastIndexOf('.');
                    var owner = FindType(member.Substring(0, dot), context) ?? throw new XamlParseException("Type not found: " + member);
                    const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                    var memberName = member.Substring(dot + 1);
                    var staticProperty = owner.GetProperty(memberName, flags);
                    return staticProperty != null ? staticProperty.GetValue(null) : owner.GetField(memberName, flags)?.GetValue(null)
                        ?? throw new XamlParseException("Static member not found: " + member);
                case "Type":
                    return FindType(args.Single().Item2.Trim(), context) ?? throw new XamlParseException("Type not found: " + text);
                case "RelativeSource":
                    return new RelativeSource { AncestorType = (Type)Value(args.Single(a => a.Item1 == "AncestorType").Item2) };
                // Resource references give Skip, so the property keeps its current value;
                // Xamarin.Forms looks the key up in the resource dictionaries instead.
                case "StaticResource":
                case "DynamicResource":
                    return Skip;
                // x:Null, x:Reference, x:Array and custom IMarkupExtension classes throw here,
                // whereas Xamarin.Forms evaluates them.
                default:
                    throw new XamlParseException("Unknown markup extension " + name);
            }
        }

        /// <summary>Splits "a, b=c, d='{x}'" at the commas outside braces and quotes.</summary>
        static List<(string, string)> Arguments(string text)
        {
            var result = new List<(string, string)>();
            var piece = new StringBuilder();
            int depth = 0, equals = -1;
            bool quoted = false;
            void Flush()
            {
                var s = piece.ToString();
                if (s.Trim().Length > 0)
                    result.Add(equals < 0 ? (null, s) : (s.Substring(0, equals).Trim(), s.Substring(equals + 1)));
                piece.Clear();
                equals = -1;
            }
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && quoted && i + 1 < text.Length)
                {
                    piece.Append(c).Append(text[++i]);
                    continue;
                }
                if (c == '\'')
                    quoted = !quoted;
                else if (!quoted && c == '{')
                    depth++;
                else if (!quoted && c == '}')
                    depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    Flush();
                    continue;
                }
                else if (!quoted && depth == 0 && c == '=' && equals < 0)
                    equals = piece.Length;
                piece.Append(c);
            }
            Flush();
            return result;
        }

        static string Unquote(string raw)
        {
            var sb = new StringBuilder();
            for (int i = 1; i < raw.Length - 1; i++)
            {
                if (raw[i] == '\\' && i + 1 < raw.Length - 1)
                    i++;
                sb.Append(raw[i]);
            }
            return sb.ToString();
        }
    }
}
