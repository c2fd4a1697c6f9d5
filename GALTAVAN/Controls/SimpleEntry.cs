/*
 * A composite input: a label stacked above an entry, where each inner control binds to this view's
 * own bindable properties through source: this. Consumers set or bind Text, LabelText, IsPassword
 * and MaxLength on the view, and the values flow into the label and entry. Text is two-way in both
 * its property default and the inner binding, so typing in the entry writes back to Text and on to
 * whatever view model is bound to it. HideLabel works differently: it has no binding and instead
 * flips the label's visibility from a change callback.
 */
using Xamarin.Forms;

namespace GALTAVAN.Controls
{
    public class SimpleEntry : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SimpleEntry), null, BindingMode.TwoWay);
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(SimpleEntry));
        /// <summary>
        /// The callback runs only when the value changes, so with the default false nothing runs
        /// and the label stays visible.
        /// </summary>
        public static readonly BindableProperty HideLabelProperty = BindableProperty.Create(nameof(HideLabel), typeof(bool), typeof(SimpleEntry), false,
            propertyChanged: (bindable, oldValue, newValue) => ((SimpleEntry)bindable).label.IsVisible = !(bool)newValue);
        public static readonly BindableProperty IsPasswordProperty = BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(SimpleEntry));
        /// <summary>
        /// int.MaxValue as the default means the entry has no practical length limit until a caller
        /// sets one.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(SimpleEntry), int.MaxValue);

        readonly Label label;
        readonly Entry entry;

        public SimpleEntry()
        {
            label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(LabelText), source: this));
            entry = new Entry();
            // Two-way here is what carries typed text back into Text; a one-way binding would
            // leave Text unchanged while the user types.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));
            entry.SetBinding(Entry.MaxLengthProperty, new Binding(nameof(MaxLength), source: this));
            Content = new StackLayout { Children = { label, entry } };
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }
        public bool HideLabel { get => (bool)GetValue(HideLabelProperty); set => SetValue(HideLabelProperty, value); }
        public bool IsPassword { get => (bool)GetValue(IsPasswordProperty); set => SetValue(IsPasswordProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }

        /// <summary>
        /// Focus goes to the inner entry, since the ContentView itself holds no input.
        /// </summary>
        public void FocusEntry(bool selectAll = false)
        {
            entry.Focus();
        }
    }
}
