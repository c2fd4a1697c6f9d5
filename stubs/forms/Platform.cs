// Stand-in for the Xamarin.Forms Android platform and the phone: a text console. LoadApplication runs
// the app on a single-threaded synchronization context (the UI thread), prints the screen once the app
// is idle, reads one command, runs it, and so on until the input ends or the app is left.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using Syncfusion.SfCalendar.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.Expander;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Does nothing, unlike Xamarin.Forms, which sets up the platform for the activity.
        /// </summary>
        public static void Init(object activity, object bundle = null) { }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity
    {
        /// <summary>
        /// Takes no Bundle, unlike Android's OnCreate(Bundle), which receives the saved instance
        /// state.
        /// </summary>
        protected virtual void OnCreate() { }

        /// <summary>
        /// Blocks and runs the whole console session until the input ends or the app is left. In
        /// Xamarin.Forms, LoadApplication returns at once and Android drives the app from then on.
        /// </summary>
        protected void LoadApplication(Application application) => ConsolePlatform.Run(application, Console.In, Console.Out);
    }
}

namespace Xamarin.Forms.Platform
{
    public sealed class ConsolePlatform
    {
        sealed class UiContext : SynchronizationContext
        {
            public readonly BlockingCollection<(SendOrPostCallback, object)> Queue = new BlockingCollection<(SendOrPostCallback, object)>();
            public int Pending;

            public override void Post(SendOrPostCallback d, object state) => Queue.Add((d, state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override void OperationStarted() => Interlocked.Increment(ref Pending);
            public override void OperationCompleted() => Interlocked.Decrement(ref Pending);
            public override SynchronizationContext CreateCopy() => this;
        }

        sealed class AlertRequest
        {
            public string Title, Message, Accept, Cancel;
            public TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        sealed class ItemRef
        {
            public SfListView List;
            public int Index;
        }

        static ConsolePlatform current;
        readonly Application app;
        readonly UiContext context = new UiContext();
        readonly List<AlertRequest> alerts = new List<AlertRequest>();
        readonly List<object> numbered = new List<object>();
        readonly StringBuilder log = new StringBuilder();
        VisualElement focused;
        string loading;
        bool warned, started;

        public ConsolePlatform(Application application)
        {
            app = application;
            current = this;
        }

        internal static bool Started => current != null && current.started && current.app == Application.Current;

        /// <summary>True once the app has been left (back on the first page, quit) or has crashed.</summary>
        public bool Exited { get; private set; }

        public static void Run(Application application, TextReader input, TextWriter output)
        {
            var platform = new ConsolePlatform(application);
            output.Write(platform.Start());
            string line;
            while (!platform.Exited && (line = input.ReadLine()) != null)
            {
                if (Console.IsInputRedirected)
                    output.WriteLine("> " + line);
                output.Write(platform.Send(line));
            }
        }

        /// <summary>Starts the app (OnStart, the first page appears) and returns the first screen.</summary>
        public string Start()
        {
            RunUntilIdle(() =>
            {
                started = true;
                app.SendStart();
                app.MainPage.SendAppearing();
            });
            return Screen();
        }

        /// <summary>Runs one command once the app is idle and returns the screen that follows.</summary>
        public string Send(string command)
        {
            RunUntilIdle(() => Execute(command.Trim()));
            return Screen();
        }

        void RunUntilIdle(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                Invoke(_ => action(), null);
                while (!Exited)
                {
                    if (context.Queue.TryTake(out var work))
                        Invoke(work.Item1, work.Item2);
                    else if (context.Pending <= alerts.Count)
                        break;
                    else if (context.Queue.TryTake(out work, TimeSpan.FromSeconds(60)))
                        Invoke(work.Item1, work.Item2);
                    else
                    {
                        log.AppendLine("!! the app did not become idle");
                        break;
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        void Invoke(SendOrPostCallback work, object state)
        {
            try
            {
                work(state);
            }
            catch (Exception e)
            {
                log.AppendLine("!! the app stopped: " + e.GetType().Name + ": " + e.Message);
                Exited = true;
            }
        }

        internal static Task<bool> Alert(string title, string message, string accept, string cancel)
        {
            var request = new AlertRequest { Title = title, Message = message, Accept = accept, Cancel = cancel };
            if (current == null)
                return Task.FromResult(false);
            current.alerts.Add(request);
            return request.Answer.Task;
        }

        internal static void ShowLoading(string text)
        {
            if (current == null)
                return;
            current.loading = text;
            if (text != null)
                current.log.AppendLine(".. " + text);
        }

        internal static void SetFocus(VisualElement element)
        {
            if (current == null)
            {
                element.SendFocus(true);
                return;
            }
            if (current.focused == element)
                return;
            current.focused?.SendFocus(false);
            current.focused = element;
            element.SendFocus(true);
        }

        void Unfocus()
        {
            var element = focused;
            focused = null;
            element?.SendFocus(false);
        }

        // ---- commands ----

        void Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;
            if (alerts.Count > 0 && !new[] { "ok", "yes", "no", "back", "quit" }.Contains(parts[0]))
            {
                log.AppendLine("?? answer the alert first: ok, yes or no");
                return;
            }
            object target = null;
            if (parts.Length > 1 && int.TryParse(parts[1], out int n) && n >= 1 && n <= numbered.Count)
                target = numbered[n - 1];
            switch (parts[0])
            {
                case "tap" when target != null:
                    Tap(target);
                    break;
                case "type" when target is Entry entry:
                    SetFocus(entry);
                    entry.Text = "";
                    foreach (var c in parts.Length > 2 ? parts[2] : "")
                        if (entry.Text.Length < entry.MaxLength)
                            entry.Text += c;
                    Unfocus();
                    break;
                case "pick" when target is SfComboBox combo && parts.Length > 2 && int.TryParse(parts[2], out int k) && k >= 0 && k <= combo.Items.Count:
                    combo.SelectedIndex = k - 1;
                    break;
                case "date" when target is SfCalendar calendar && parts.Length > 2 && DateTime.TryParse(parts[2], out var day):
                    if (!calendar.Select(day.Date))
                        log.AppendLine("?? this day can't be chosen");
                    break;
                case "swipe" when target is ItemRef item:
                    item.List.Swipe(item.Index);
                    break;
                case "menu" when app.ModalStack.Count == 0 && app.MainPage is MasterDetailPage menuPage:
                    menuPage.IsPresented = !menuPage.IsPresented;
                    break;
                case "back":
                    Back();
                    break;
                case "ok":
                case "yes":
                case "no":
                    if (alerts.Count == 0)
                        goto default;
                    Answer(parts[0] != "no");
                    break;
                case "quit":
                    Exited = true;
                    break;
                case "tap": case "type": case "pick": case "date": case "swipe": case "menu":
                    log.AppendLine("?? " + line + ": not possible on this screen");
                    break;
                default:
                    log.AppendLine("?? unknown command: " + line + " (tap N, type N TEXT, pick N K, date N YYYY-MM-DD, swipe N, menu, back, ok, yes, no, quit)");
                    break;
            }
        }

        void Answer(bool accept)
        {
            var alert = alerts[0];
            alerts.RemoveAt(0);
            alert.Answer.SetResult(accept && alert.Accept != null);
        }

        void Tap(object target)
        {
            switch (target)
            {
                case ItemRef item:
                    item.List.Select(item.List.Realize(out _, out _)[item.Index].Item);
                    break;
                case Button button:
                    button.SendClicked();
                    break;
                case SfButton button:
                    button.SendClicked();
                    break;
                case SfSwitch toggle:
                    toggle.IsOn = !toggle.IsOn;
                    break;
                case SfExpander expander:
                    expander.IsExpanded = !expander.IsExpanded;
                    break;
                case View view when view.GestureRecognizers.Count > 0:
                    foreach (var gesture in view.GestureRecognizers.ToList())
                        gesture.SendTapped(view);
                    break;
                default:
                    log.AppendLine("?? this can't be tapped");
                    break;
            }
        }

        static Page Visible(Page page)
        {
            while (true)
            {
                if (page is NavigationPage navigation)
                    page = navigation.CurrentPage;
                else if (page is MasterDetailPage master)
                    page = master.IsPresented ? master.Master : master.Detail;
                else
                    return page;
            }
        }

        void Back()
        {
            if (alerts.Count > 0)
            {
                Answer(false);
                return;
            }
            var top = app.ModalStack.LastOrDefault();
            if (top != null)
            {
                if (top is NavigationPage sheet && sheet.Pages.Count > 1)
                    sheet.Navigation.PopAsync();
                else
                    app.MainPage.Navigation.PopModalAsync();
                return;
            }
            if (app.MainPage is MasterDetailPage master && master.IsPresented)
            {
                master.IsPresented = false;
                return;
            }
            var navigation = (app.MainPage as MasterDetailPage)?.Detail as NavigationPage ?? app.MainPage as NavigationPage;
            if (navigation != null && navigation.Pages.Count > 1)
                navigation.Navigation.PopAsync();
            else
                Exited = true;
        }

        // ---- the screen ----

        string Screen()
        {
            var sb = new StringBuilder();
            sb.Append(log);
            log.Clear();
            numbered.Clear();
            if (Exited)
                return sb.ToString();
            var page = Visible(app.ModalStack.LastOrDefault() ?? app.MainPage);
            sb.AppendLine("== " + page.Title + " ==");
            var titleView = NavigationPage.GetTitleView(page);
            if (titleView != null)
                Render(titleView, sb, "");
            if (page is ContentPage contentPage && contentPage.Content != null)
                Render(contentPage.Content, sb, "");
            if (loading != null)
                sb.AppendLine(".. " + loading);
            if (alerts.Count > 0)
            {
                var a = alerts[0];
                sb.AppendLine($"!! {a.Title}: {a.Message} [{(a.Accept == null ? a.Cancel : a.Accept + "/" + a.Cancel)}]");
            }
            return sb.ToString();
        }

        static string LabelText(Label label) => OneLine(label.FormattedText?.ToString() ?? label.Text);

        static string OneLine(string text) => string.Join(" ", (text ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));

        string Number(object target)
        {
            numbered.Add(target);
            return "[" + numbered.Count + "] ";
        }

        void Render(Element element, StringBuilder sb, string indent)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (!warned && element.GetType().Namespace.StartsWith("Syncfusion") && !Syncfusion.Licensing.SyncfusionLicenseProvider.IsValid)
            {
                warned = true;
                sb.Insert(0, "!! Syncfusion license: the license key is not valid\n");
            }
            switch (element)
            {
                case Label label when label.GestureRecognizers.Count > 0:
                    sb.AppendLine($"{indent}{Number(label)}tap \"{LabelText(label)}\"");
                    return;
                case Label label:
                    var text = LabelText(label);
                    if (text.Length > 0)
                        sb.AppendLine(indent + text);
                    return;
                case Button button:
                    sb.AppendLine($"{indent}{Number(button)}button \"{button.Text}\"");
                    return;
                case SfButton button:
                    sb.AppendLine($"{indent}{Number(button)}button \"{button.Text}\"");
                    return;
                case Entry entry:
                    var value = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
                    sb.AppendLine($"{indent}{Number(entry)}entry \"{entry.Placeholder}\" = {value}{(entry == focused ? "  (focus)" : "")}");
                    return;
                case SfSwitch toggle:
                    sb.AppendLine($"{indent}{Number(toggle)}switch {(toggle.IsOn ? "on" : "off")}");
                    return;
                case SfComboBox combo:
                    sb.AppendLine($"{indent}{Number(combo)}combo \"{combo.Display(combo.SelectedItem)}\" ({combo.Items.Count})");
                    return;
                case SfCalendar calendar:
                    sb.AppendLine($"{indent}{Number(calendar)}calendar {calendar.SelectedDate:dd.MM.yyyy}");
                    return;
                case SfExpander expander:
                    sb.AppendLine($"{indent}{Number(expander)}expander {(expander.IsExpanded ? "-" : "+")}");
                    if (expander.Header != null)
                        Render(expander.Header, sb, indent + "  ");
                    if (expander.IsExpanded && expander.Content != null)
                        Render(expander.Content, sb, indent + "  ");
                    return;
                case SfListView list:
                    var rows = list.Realize(out var header, out var footer);
                    if (header != null)
                        Render(header, sb, indent);
                    for (int i = 0; i < rows.Count; i++)
                    {
                        if (rows[i].Size == 0)
                            continue;
                        var line = indent + Number(new ItemRef { List = list, Index = i }) + "item" + (Equals(rows[i].Item, list.SelectedItem) ? "*" : "");
                        RenderInside(rows[i].View, sb, line, indent);
                        if (list.SwipedIndex == i && list.SwipeView != null)
                            Render(list.SwipeView, sb, indent + "    ");
                    }
                    if (footer != null)
                        Render(footer, sb, indent);
                    return;
                case View view when view.GestureRecognizers.Count > 0:
                    RenderInside(view, sb, indent + Number(view) + "tap", indent, view.GestureRecognizers[0].HandlerName);
                    return;
                case Grid grid:
                    foreach (var row in grid.Children.Where(c => !grid.Hides(c)).GroupBy(Grid.GetRow))
                    {
                        if (row.All(c => c is Label label && label.GestureRecognizers.Count == 0))
                        {
                            var texts = row.Where(c => c.IsVisible).Select(c => LabelText((Label)c)).Where(t => t.Length > 0);
                            if (texts.Any())
                                sb.AppendLine(indent + string.Join("  ", texts));
                        }
                        else
                            foreach (var child in row)
                                Render(child, sb, indent);
                    }
                    return;
                default:
                    foreach (var child in element.LogicalChildren.ToList())
                        Render(child, sb, indent);
                    return;
            }
        }

        /// <summary>Prints a numbered line with what it holds: on the line when that is one plain text, else below it.</summary>
        void RenderInside(Element content, StringBuilder sb, string line, string indent, string fallback = null)
        {
            var inner = new StringBuilder();
            int count = numbered.Count;
            if (content is VisualElement visual && visual.IsVisible)
            {
                var children = content is Grid grid ? grid.Children.Where(c => !grid.Hides(c)) : content.LogicalChildren;
                foreach (var child in children.ToList())
                    Render(child, inner, indent + "    ");
            }
            var lines = inner.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0)
                sb.AppendLine(line + (fallback == null ? "" : " (" + fallback + ")"));
            else if (lines.Length == 1 && numbered.Count == count)
                sb.AppendLine(line + " \"" + lines[0].Trim() + "\"");
            else
                sb.AppendLine(line).Append(inner);
        }
    }
}
