// Stand-in for Xamarin.Forms: the application, pages, navigation and modal stacks, and the iOS
// platform configuration that the pages call (it has no effect on the console).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Platform;

namespace Xamarin.Forms
{
    public class Application : Element
    {
        Page mainPage;
        internal readonly List<Page> ModalStack = new List<Page>();

        public Application() => Current = this;

        public static Application Current { get; set; }

        public Page MainPage
        {
            get => mainPage;
            set
            {
                mainPage = value;
                Adopt(value);
                if (ConsolePlatform.Started)
                    value.SendAppearing();
            }
        }

        internal override IEnumerable<Element> LogicalChildren => ModalStack.Prepend(mainPage).Where(p => p != null);

        /// <summary>
        /// OnSleep and OnResume are never called in this stub. Xamarin.Forms calls them when the
        /// app goes to the background and comes back.
        /// </summary>
        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        internal void SendStart() => OnStart();
    }

    public interface INavigation
    {
        Task PushAsync(Page page);
        Task<Page> PopAsync();
        Task PopToRootAsync();
        Task PushModalAsync(Page page);
        Task<Page> PopModalAsync();
    }

    public class Page : VisualElement
    {
        public string Title { get; set; }

        public INavigation Navigation => new NavigationProxy(this);

        /// <summary>
        /// Only appearing is sent in this stub. Xamarin.Forms also calls OnDisappearing on the page
        /// that is left.
        /// </summary>
        protected virtual void OnAppearing() { }

        internal virtual void SendAppearing() => OnAppearing();

        /// <summary>
        /// With no running ConsolePlatform, the alert completes with false at once. Xamarin.Forms
        /// shows a dialog and completes only when the user answers.
        /// </summary>
        public Task DisplayAlert(string title, string message, string cancel) => ConsolePlatform.Alert(title, message, null, cancel);

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) => ConsolePlatform.Alert(title, message, accept, cancel);

        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform => new PlatformConfiguration<T>(this);

        sealed class PlatformConfiguration<T> : IPlatformElementConfiguration<T, Page> where T : IConfigPlatform
        {
            public PlatformConfiguration(Page element) => Element = element;
            public Page Element { get; }
        }

        sealed class NavigationProxy : INavigation
        {
            readonly Page page;

            public NavigationProxy(Page page) => this.page = page;

            NavigationPage Stack
            {
                get
                {
                    for (Element e = page; e != null; e = e.Parent)
                        if (e is NavigationPage navigationPage)
                            return navigationPage;
                    throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
                }
            }

            /// <summary>
            /// Push and pop finish at once, without any transition. Xamarin.Forms completes the
            /// task after the platform's page animation.
            /// </summary>
            public Task PushAsync(Page page)
            {
                Stack.Push(page);
                return Task.CompletedTask;
            }

            public Task<Page> PopAsync() => Task.FromResult(Stack.Pop());

            public Task PopToRootAsync()
            {
                var stack = Stack;
                while (stack.Pages.Count > 1)
                    stack.Pages.RemoveAt(stack.Pages.Count - 1);
                stack.CurrentPage.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PushModalAsync(Page modal)
            {
                var app = Application.Current;
                app.ModalStack.Add(modal);
                app.Adopt(modal);
                modal.SendAppearing();
                return Task.CompletedTask;
            }

            public Task<Page> PopModalAsync()
            {
                var app = Application.Current;
                var modal = app.ModalStack.Last();
                app.ModalStack.Remove(modal);
                (app.ModalStack.LastOrDefault() ?? app.MainPage).SendAppearing();
                return Task.FromResult(modal);
            }
        }
    }

    [ContentProperty(nameof(Content))]
    public class ContentPage : Page
    {
        View content;

        public View Content { get => content; set { content = value; Adopt(value); } }

        internal override IEnumerable<Element> LogicalChildren
            => new Element[] { content, NavigationPage.GetTitleView(this) }.Where(e => e != null);
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(NavigationPage),
            propertyChanged: (b, o, n) => ((Element)b).Adopt((View)n));

        internal readonly List<Page> Pages = new List<Page>();

        public NavigationPage() { }

        public NavigationPage(Page root) => Push(root, false);

        public Page CurrentPage => Pages.LastOrDefault();

        public static View GetTitleView(BindableObject bindable) => (View)bindable.GetValue(TitleViewProperty);

        public static void SetTitleView(BindableObject bindable, View value) => bindable.SetValue(TitleViewProperty, value);

        internal override IEnumerable<Element> LogicalChildren => Pages;

        internal void Push(Page page, bool appear = true)
        {
            Pages.Add(page);
            Adopt(page);
            if (appear)
                page.SendAppearing();
        }

        internal Page Pop()
        {
            var page = CurrentPage;
            if (Pages.Count < 2)
                return null;
            Pages.Remove(page);
            CurrentPage.SendAppearing();
            return page;
        }

        internal override void SendAppearing()
        {
            base.SendAppearing();
            CurrentPage?.SendAppearing();
        }
    }

    public class MasterDetailPage : Page
    {
        public static readonly BindableProperty IsPresentedProperty = BindableProperty.Create(nameof(IsPresented), typeof(bool), typeof(MasterDetailPage),
            propertyChanged: (b, o, n) => ((MasterDetailPage)b).IsPresentedChanged?.Invoke(b, EventArgs.Empty));
        Page master, detail;

        public Page Master { get => master; set { master = value; Adopt(value); } }

        public Page Detail
        {
            get => detail;
            set
            {
                detail = value;
                Adopt(value);
                if (ConsolePlatform.Started)
                    value.SendAppearing();
            }
        }

        public bool IsPresented { get => (bool)GetValue(IsPresentedProperty); set => SetValue(IsPresentedProperty, value); }

        public event EventHandler IsPresentedChanged;

        internal override IEnumerable<Element> LogicalChildren => new[] { master, detail }.Where(p => p != null);

        internal override void SendAppearing()
        {
            base.SendAppearing();
            master?.SendAppearing();
            detail?.SendAppearing();
        }
    }

    public interface IConfigPlatform { }

    public interface IPlatformElementConfiguration<out TPlatform, out TElement> where TPlatform : IConfigPlatform where TElement : Element
    {
        TElement Element { get; }
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class iOS : IConfigPlatform { }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    public enum UIModalPresentationStyle { FormSheet }

    public static class Page
    {
        public static IPlatformElementConfiguration<iOS, Xamarin.Forms.Page> SetModalPresentationStyle(
            this IPlatformElementConfiguration<iOS, Xamarin.Forms.Page> config, UIModalPresentationStyle value) => config;
    }
}
