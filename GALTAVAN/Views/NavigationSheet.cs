/*
 * A navigation page that asks iOS to present it as a form sheet when shown modally, with or
 * without a root page.
 */
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace GALTAVAN.Views
{
    public class NavigationSheet : Xamarin.Forms.NavigationPage
    {
        public NavigationSheet() : base()
        {
            Page.SetModalPresentationStyle(On<Xamarin.Forms.PlatformConfiguration.iOS>(), UIModalPresentationStyle.FormSheet);
        }

        public NavigationSheet(Xamarin.Forms.Page Root) : base(Root)
        {
            // Root becomes the first page on the navigation stack.
            Page.SetModalPresentationStyle(On<Xamarin.Forms.PlatformConfiguration.iOS>(), UIModalPresentationStyle.FormSheet);
        }
    }
}
