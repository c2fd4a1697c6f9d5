// Stand-in for Xamarin.Forms: the views and layouts that the app's XAML and code use.
// Only members that carry behaviour are declared; sizes, colours, fonts and styles are not.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Xamarin.Forms.Platform;

namespace Xamarin.Forms
{
    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused)
        {
            VisualElement = visualElement;
            IsFocused = isFocused;
        }

        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : Element
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);

        public VisualElement() => Behaviors = new BehaviorCollection(this);

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsFocused { get; internal set; }
        public IList<Behavior> Behaviors { get; }

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;

        /// <summary>
        /// Always reports success in this stub; Xamarin.Forms returns false when no platform
        /// handles the focus request.
        /// </summary>
        public bool Focus()
        {
            ConsolePlatform.SetFocus(this);
            return true;
        }

        internal void SendFocus(bool focused)
        {
            IsFocused = focused;
            (focused ? Focused : Unfocused)?.Invoke(this, new FocusEventArgs(this, focused));
        }

        sealed class BehaviorCollection : Collection<Behavior>
        {
            readonly VisualElement owner;

            public BehaviorCollection(VisualElement owner) => this.owner = owner;

            /// <summary>
            /// Only insertion is hooked, so removing a behavior never detaches it, unlike
            /// Xamarin.Forms, which calls OnDetachingFrom on removal.
            /// </summary>
            protected override void InsertItem(int index, Behavior item)
            {
                base.InsertItem(index, item);
                item.AttachTo(owner);
            }
        }
    }

    public abstract class Behavior : BindableObject
    {
        internal abstract void AttachTo(BindableObject bindable);
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        internal override void AttachTo(BindableObject bindable) => OnAttachedTo((T)bindable);

        protected virtual void OnAttachedTo(T bindable) { }
    }

    public class TapGestureRecognizer : BindableObject
    {
        public event EventHandler Tapped;

        internal string HandlerName => Tapped?.Method.Name;

        internal void SendTapped(View view) => Tapped?.Invoke(view, EventArgs.Empty);
    }

    public class View : VisualElement
    {
        public IList<TapGestureRecognizer> GestureRecognizers { get; } = new List<TapGestureRecognizer>();
    }

    [ContentProperty(nameof(Children))]
    public class Layout<T> : View where T : View
    {
        public Layout() => Children = new ElementCollection<T>(this);

        public IList<T> Children { get; }

        internal override IEnumerable<Element> LogicalChildren => Children;
    }

    public class StackLayout : Layout<View> { }

    public class FlexLayout : Layout<View> { }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type = GridUnitType.Absolute)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }

        public static implicit operator GridLength(double value) => new GridLength(value);

        internal static GridLength Parse(string text)
        {
            text = text.Trim();
            if (text == "Auto")
                return new GridLength(1, GridUnitType.Auto);
            if (text.EndsWith("*"))
                return new GridLength(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(text, CultureInfo.InvariantCulture));
        }
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
    }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);

        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);

        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);

        /// <summary>A child in a row of height 0 takes no room.</summary>
        internal bool Hides(View child)
        {
            int row = GetRow(child);
            return row < RowDefinitions.Count && RowDefinitions[row].Height.GridUnitType == GridUnitType.Absolute && RowDefinitions[row].Height.Value == 0;
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentView : View
    {
        View content;

        public View Content { get => content; set { content = value; Adopt(value); } }

        internal override IEnumerable<Element> LogicalChildren => content == null ? Enumerable.Empty<Element>() : new[] { content };
    }

    public class Frame : ContentView { }

    [ContentProperty(nameof(Content))]
    public class ScrollView : View
    {
        View content;

        public View Content { get => content; set { content = value; Adopt(value); } }

        internal override IEnumerable<Element> LogicalChildren => content == null ? Enumerable.Empty<Element>() : new[] { content };
    }

    public class Image : View { }

    public class BoxView : View { }

    [ContentProperty(nameof(Spans))]
    public class FormattedString : Element
    {
        public FormattedString() => Spans = new ElementCollection<Span>(this);

        public IList<Span> Spans { get; }

        internal override IEnumerable<Element> LogicalChildren => Spans;

        public override string ToString() => string.Concat(Spans.Select(s => s.Text));
    }

    public class Span : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Span));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        FormattedString formattedText;

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public FormattedString FormattedText { get => formattedText; set { formattedText = value; Adopt(value); } }

        internal override IEnumerable<Element> LogicalChildren => formattedText == null ? Enumerable.Empty<Element>() : new[] { formattedText };
    }

    public class Button : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Button));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        public event EventHandler Clicked;

        internal void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue)
        {
            OldTextValue = oldTextValue;
            NewTextValue = newTextValue;
        }

        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class Entry : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Entry), null, BindingMode.TwoWay,
            (b, o, n) => ((Entry)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(Entry));
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(Entry), int.MaxValue);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public string Placeholder { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
    }

    public abstract class WebViewSource { }

    public class UrlWebViewSource : WebViewSource
    {
        public string Url { get; set; }
    }

    public class WebNavigatingEventArgs : EventArgs
    {
        public string Url { get; set; }
    }

    public class WebView : View
    {
        public WebViewSource Source { get; set; }

        /// <summary>
        /// Nothing in this stub raises Navigating, while in Xamarin.Forms the platform raises it
        /// before each navigation.
        /// </summary>
        public event EventHandler<WebNavigatingEventArgs> Navigating;
    }

    public class DataTemplate : Element
    {
        readonly Func<object> factory;

        public DataTemplate(Func<object> factory) => this.factory = factory;

        public object CreateContent() => factory();
    }
}
