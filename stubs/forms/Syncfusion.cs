// Stand-ins for the Syncfusion Xamarin controls (list view, button, switch, expander, calendar,
// combo box) and their licence provider, which keeps the key and never accepts one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        internal static readonly List<string> Keys = new List<string>();

        /// <summary>
        /// Appends the key to Keys, duplicates included, and checks nothing; Syncfusion's own
        /// provider validates the key it is given.
        /// </summary>
        public static void RegisterLicense(string licenseKey) => Keys.Add(licenseKey);

        /// <summary>No key is ever accepted here: the controls run with the licence warning.</summary>
        internal static bool IsValid => false;
    }
}

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode { None, Single, Multiple }

    public class ItemSelectionChangingEventArgs : EventArgs
    {
        public List<object> AddedItems { get; } = new List<object>();
        public List<object> RemovedItems { get; } = new List<object>();
        public bool Cancel { get; set; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public List<object> AddedItems { get; } = new List<object>();
        public List<object> RemovedItems { get; } = new List<object>();
    }

    public class QueryItemSizeEventArgs : EventArgs
    {
        public int ItemIndex { get; set; }
        public object ItemData { get; set; }
        public double ItemSize { get; set; }
        public bool Handled { get; set; }
    }

    public class SwipeStartedEventArgs : EventArgs
    {
        public int ItemIndex { get; set; }
        public object ItemData { get; set; }
        public bool Cancel { get; set; }
    }

    public class SwipeEndedEventArgs : EventArgs
    {
        public int ItemIndex { get; set; }
        public object ItemData { get; set; }
    }

    public class DataSource
    {
        readonly SfListView list;

        internal DataSource(SfListView list) => this.list = list;

        /// <summary>
        /// Gives a fresh copy of ItemsSource in source order on each read; the real DataSource's
        /// display items follow its sorting, grouping and filtering, which this stub lacks.
        /// </summary>
        public IList<object> DisplayItems => list.Items;
    }

    public class LayoutBase
    {
        /// <summary>
        /// Does nothing in this stub, whereas the real layout scrolls the list to the given row.
        /// </summary>
        public void ScrollToRowIndex(int rowIndex, bool disableAnimation = false) { }
    }

    public class SfListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
            propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged(o, n));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay,
            (b, o, n) => ((SfListView)b).OnSelectedItemChanged());

        internal sealed class Row
        {
            public object Item;
            public View View;
            public double Size;
        }

        List<Row> rows;
        View header, footer;
        internal View SwipeView;
        internal int SwipedIndex = -1;

        public SfListView()
        {
            DataSource = new DataSource(this);
            LayoutManager = new LayoutBase();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;
        public bool AllowSwiping { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate SelectedItemTemplate { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate FooterTemplate { get; set; }
        public DataTemplate RightSwipeTemplate { get; set; }
        public DataSource DataSource { get; }
        public LayoutBase LayoutManager { get; }

        public event EventHandler<ItemSelectionChangingEventArgs> SelectionChanging;
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<QueryItemSizeEventArgs> QueryItemSize;
        public event EventHandler<SwipeStartedEventArgs> SwipeStarted;
        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        internal List<object> Items => ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        internal override IEnumerable<Element> LogicalChildren
            => new[] { header, footer, SwipeView }.Concat(rows?.Select(r => r.View) ?? Enumerable.Empty<View>()).Where(v => v != null);

        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            Invalidate();
        }

        void OnSelectedItemChanged()
        {
            if (SelectedItemTemplate != null)
                Invalidate();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Invalidate();

        void Invalidate()
        {
            rows = null;
            ResetSwipe(false);
        }

        View Make(DataTemplate template, object item, bool own)
        {
            if (template == null)
                return null;
            var view = (View)template.CreateContent();
            if (own)
                view.BindingContext = item;
            Adopt(view);
            return view;
        }

        /// <summary>Creates the header, footer and item views when the list is first shown, as the real list does.</summary>
        internal List<Row> Realize(out View headerView, out View footerView)
        {
            header = header ?? Make(HeaderTemplate, null, false);
            footer = footer ?? Make(FooterTemplate, null, false);
            if (rows == null)
            {
                var selected = SelectedItem;
                rows = Items.Select(item => new Row { Item = item }).ToList();
                foreach (var row in rows)
                    row.View = Make(Equals(row.Item, selected) && SelectedItemTemplate != null ? SelectedItemTemplate : ItemTemplate, row.Item, true);
                RefreshView();
            }
            headerView = header;
            footerView = footer;
            return rows;
        }

        public void RefreshView()
        {
            if (rows == null)
                return;
            for (int i = 0; i < rows.Count; i++)
            {
                var args = new QueryItemSizeEventArgs { ItemIndex = i, ItemData = rows[i].Item, ItemSize = 40 };
                QueryItemSize?.Invoke(this, args);
                rows[i].Size = args.ItemSize;
            }
        }

        /// <summary>
        /// The animate flag is ignored: the swipe view and index are cleared at once, while the
        /// real list can animate the swiped item back.
        /// </summary>
        public void ResetSwipe(bool animate = true)
        {
            SwipeView = null;
            SwipedIndex = -1;
        }

        /// <summary>
        /// Multiple mode acts like Single here, so the new item replaces SelectedItem; the real
        /// list adds it to its SelectedItems instead.
        /// </summary>
        internal void Select(object item)
        {
            if (SelectionMode == SelectionMode.None || Equals(item, SelectedItem))
                return;
            var changing = new ItemSelectionChangingEventArgs();
            changing.AddedItems.Add(item);
            if (SelectedItem != null)
                changing.RemovedItems.Add(SelectedItem);
            SelectionChanging?.Invoke(this, changing);
            if (changing.Cancel)
                return;
            SelectedItem = item;
            var changed = new ItemSelectionChangedEventArgs();
            changed.AddedItems.AddRange(changing.AddedItems);
            changed.RemovedItems.AddRange(changing.RemovedItems);
            SelectionChanged?.Invoke(this, changed);
        }

        /// <summary>
        /// SwipeStarted and SwipeEnded fire back to back with no drag in between, unlike the real
        /// list, where they bracket the user's swipe gesture.
        /// </summary>
        internal void Swipe(int index)
        {
            if (!AllowSwiping || RightSwipeTemplate == null)
                return;
            var item = rows[index].Item;
            var started = new SwipeStartedEventArgs { ItemIndex = index, ItemData = item };
            SwipeStarted?.Invoke(this, started);
            if (started.Cancel)
                return;
            SwipeView = Make(RightSwipeTemplate, item, true);
            SwipedIndex = index;
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs { ItemIndex = index, ItemData = item });
        }
    }
}

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfButton));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public event EventHandler Clicked;

        internal void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class SfSwitch : View
    {
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(SfSwitch), false, BindingMode.TwoWay);

        public bool IsOn { get => (bool)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }
    }
}

namespace Syncfusion.XForms.Expander
{
    public class SfExpander : View
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(SfExpander), false, BindingMode.TwoWay);
        View header, content;

        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }
        public View Header { get => header; set { header = value; Adopt(value); } }
        public View Content { get => content; set { content = value; Adopt(value); } }

        internal override IEnumerable<Element> LogicalChildren => new[] { header, content }.Where(v => v != null);
    }
}

namespace Syncfusion.SfCalendar.XForms
{
    public enum BlackoutDatesViewMode { Stripes }

    public class SelectionChangedEventArgs : EventArgs
    {
        public List<DateTime> DateAdded { get; } = new List<DateTime>();
        public List<DateTime> DateRemoved { get; } = new List<DateTime>();
    }

    public class SfCalendar : View
    {
        public DateTime? SelectedDate { get; set; }
        public DateTime MinDate { get; set; } = DateTime.MinValue;
        public DateTime MaxDate { get; set; } = DateTime.MaxValue;
        public List<DateTime> BlackoutDates { get; set; } = new List<DateTime>();
        public BlackoutDatesViewMode BlackoutDatesViewMode { get; set; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>Selects a day the calendar allows: within MinDate..MaxDate and not blacked out.</summary>
        internal bool Select(DateTime day)
        {
            if (day < MinDate.Date || day > MaxDate.Date || BlackoutDates.Any(d => d.Date == day))
                return false;
            var args = new SelectionChangedEventArgs();
            if (SelectedDate != null)
                args.DateRemoved.Add(SelectedDate.Value);
            args.DateAdded.Add(day);
            SelectedDate = day;
            SelectionChanged?.Invoke(this, args);
            return true;
        }
    }
}

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : View
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox),
            propertyChanged: (b, o, n) => ((SfComboBox)b).Sync());
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfComboBox), -1, BindingMode.TwoWay,
            (b, o, n) => ((SfComboBox)b).Sync());

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public object SelectedItem { get; set; }
        public string DisplayMemberPath { get; set; }

        internal List<object> Items => DataSource?.Cast<object>().ToList() ?? new List<object>();

        void Sync()
        {
            var items = Items;
            SelectedItem = SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null;
        }

        internal string Display(object item)
            => item == null ? "" : (DisplayMemberPath == null ? item : item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item))?.ToString();
    }
}
