// Stand-in for Xamarin.Forms: bindable objects, bindings and the element tree
// (BindingContext inherited down the tree, dotted paths, two-way bindings, RelativeSource).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource }

    public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

    public sealed class BindableProperty
    {
        public string PropertyName { get; private set; }
        public Type ReturnType { get; private set; }
        public object DefaultValue { get; private set; }
        public BindingMode DefaultBindingMode { get; private set; }
        internal BindingPropertyChangedDelegate Changed;

        /// <summary>
        /// The declaringType argument is ignored and no argument is checked. In Xamarin.Forms, a
        /// null property name, return type or declaring type throws ArgumentNullException.
        /// </summary>
        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
        {
            return new BindableProperty
            {
                PropertyName = propertyName,
                ReturnType = returnType,
                DefaultValue = defaultValue ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null),
                DefaultBindingMode = defaultBindingMode,
                Changed = propertyChanged,
            };
        }

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, BindingPropertyChangedDelegate propertyChanged = null)
            => Create(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, propertyChanged);
    }

    public class BindableObject : INotifyPropertyChanged
    {
        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject));

        readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
        readonly Dictionary<BindableProperty, BindingExpression> bindings = new Dictionary<BindableProperty, BindingExpression>();
        bool contextSet;

        public event PropertyChangedEventHandler PropertyChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set { contextSet = true; SetValue(BindingContextProperty, value); }
        }

        public object GetValue(BindableProperty property) => values.TryGetValue(property, out var v) ? v : property.DefaultValue;

        public void SetValue(BindableProperty property, object value) => SetValueCore(property, value, false);

        internal void SetValueCore(BindableProperty property, object value, bool fromBinding)
        {
            var old = GetValue(property);
            // Any value is stored as given, with no check against ReturnType. Xamarin.Forms
            // converts the value or throws ArgumentException when it does not fit the property's
            // type.
            if (Equals(old, value))
                return;
            values[property] = value;
            if (property == BindingContextProperty)
                ApplyContext();
            property.Changed?.Invoke(this, old, value);
            OnPropertyChanged(property.PropertyName);
            if (!fromBinding && bindings.TryGetValue(property, out var binding))
                binding.PushBack(value);
        }

        internal void InheritContext(object context)
        {
            if (!contextSet)
                SetValueCore(BindingContextProperty, context, true);
        }

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            // Only Binding is accepted here, so any other BindingBase, such as TemplateBinding,
            // throws InvalidCastException at this cast. Xamarin.Forms takes those other binding
            // kinds too.
            var expression = new BindingExpression(this, targetProperty, (Binding)binding);
            bindings[targetProperty] = expression;
            expression.Apply();
        }

        internal virtual void ApplyContext()
        {
            foreach (var b in bindings.Values.ToList())
                if (b.Binding.Source == null)
                    b.Apply();
            OnBindingContextChanged();
        }

        internal void ApplyRelativeBindings()
        {
            foreach (var b in bindings.Values.ToList())
                if (b.Binding.Source is RelativeSource)
                    b.Apply();
        }

        protected virtual void OnBindingContextChanged() { }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public abstract class BindingBase
    {
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public Binding() { }

        public Binding(string path, BindingMode mode = BindingMode.Default, string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public object Source { get; set; }
    }

    public sealed class RelativeSource
    {
        public Type AncestorType { get; set; }
    }

    sealed class BindingExpression
    {
        readonly BindableObject target;
        readonly BindableProperty property;
        readonly List<(INotifyPropertyChanged, PropertyChangedEventHandler)> subscriptions = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        object leafObject;
        PropertyInfo leafProperty;

        public BindingExpression(BindableObject target, BindableProperty property, Binding binding)
        {
            this.target = target;
            this.property = property;
            Binding = binding;
        }

        public Binding Binding { get; }

        BindingMode Mode => Binding.Mode == BindingMode.Default ? property.DefaultBindingMode : Binding.Mode;

        object ResolveSource()
        {
            if (Binding.Source is RelativeSource relative)
            {
                for (var e = (target as Element)?.Parent; e != null; e = e.Parent)
                    if (relative.AncestorType.IsInstanceOfType(e))
                        return e;
                return null;
            }
            return Binding.Source ?? target.BindingContext;
        }

        public void Apply()
        {
            foreach (var (source, handler) in subscriptions)
                source.PropertyChanged -= handler;
            subscriptions.Clear();
            leafObject = null;
            leafProperty = null;

            object current = ResolveSource();
            // Paths are split only on dots, so an indexer part such as [0] matches no property and
            // yields null. Xamarin.Forms resolves indexers in binding paths.
            var parts = string.IsNullOrEmpty(Binding.Path) || Binding.Path == "." ? new string[0] : Binding.Path.Split('.');
            foreach (var part in parts)
            {
                if (current == null)
                    break;
                if (current is INotifyPropertyChanged notifier)
                {
                    PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == part)
                            Apply();
                    };
                    notifier.PropertyChanged += handler;
                    subscriptions.Add((notifier, handler));
                }
                leafObject = current;
                leafProperty = current.GetType().GetProperties().FirstOrDefault(p => p.Name == part);
                current = leafProperty?.GetValue(current);
            }
            if (Mode != BindingMode.OneWayToSource)
                target.SetValueCore(property, ToTarget(current), true);
        }

        object ToTarget(object value)
        {
            if (value != null && Binding.StringFormat != null)
                return string.Format(CultureInfo.CurrentCulture, Binding.StringFormat, value);
            if (property.ReturnType == typeof(string))
                return value?.ToString();
            if (value == null)
                return property.DefaultValue;
            return Convert(value, property.ReturnType);
        }

        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }

        public void PushBack(object value)
        {
            if ((Mode == BindingMode.TwoWay || Mode == BindingMode.OneWayToSource) && leafProperty != null && leafProperty.CanWrite)
                leafProperty.SetValue(leafObject, Convert(value, leafProperty.PropertyType));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public class Element : BindableObject
    {
        Element parent;
        internal readonly Dictionary<string, object> NameScope = new Dictionary<string, object>();

        public Element Parent
        {
            get => parent;
            set
            {
                parent = value;
                InheritContext(value?.BindingContext);
                RefreshRelativeBindings();
            }
        }

        internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

        void RefreshRelativeBindings()
        {
            ApplyRelativeBindings();
            foreach (var child in LogicalChildren.ToList())
                child.RefreshRelativeBindings();
        }

        internal override void ApplyContext()
        {
            base.ApplyContext();
            foreach (var child in LogicalChildren.ToList())
                child.InheritContext(BindingContext);
        }

        internal void Adopt(Element child)
        {
            if (child != null)
                child.Parent = this;
        }
    }

    public static class NameScopeExtensions
    {
        /// <summary>
        /// Looks only in this element's own dictionary. Xamarin.Forms walks up the parents to the
        /// enclosing name scope.
        /// </summary>
        public static T FindByName<T>(this Element element, string name)
            => element.NameScope.TryGetValue(name, out var value) ? (T)value : default;
    }

    /// <summary>A collection whose items get the owner as their parent.</summary>
    public sealed class ElementCollection<T> : Collection<T> where T : Element
    {
        readonly Element owner;

        public ElementCollection(Element owner) => this.owner = owner;

        /// <summary>
        /// Only insertion sets the parent. An item put in by replacement is not adopted, and a
        /// removed item keeps its Parent, whereas Xamarin.Forms layouts clear the parent of a
        /// removed child.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }
}
