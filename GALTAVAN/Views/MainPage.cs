/*
 * Root master-detail page: the menu is the master, and the detail starts as a navigation stack
 * over the first shop page. That shop stack is kept in a field, so choosing the order entry
 * returns to it with its pages and state intact. Every other entry gets a fresh navigation page
 * each time it is chosen. Opening the menu refreshes its list.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using GALTAVAN.Models;

namespace GALTAVAN.Views
{
    public class MainPage : MasterDetailPage
    {
        readonly NavigationPage shopPage;

        public MainPage()
        {
            Master = new MenuPage();
            Detail = shopPage = new NavigationPage(new ShopPage01());
            IsPresentedChanged += (sender, e) =>
            {
                if (IsPresented)
                    ((MenuPage)Master).RefreshList();
            };
        }

        public Task NavigateFromMenu(int id)
        {
            switch ((MenuItemType)id)
            {
                case MenuItemType.Order:
                    Detail = shopPage;
                    break;
                case MenuItemType.Commands:
                    Detail = new NavigationPage(new OrdersPage());
                    break;
                case MenuItemType.Addresses:
                    Detail = new NavigationPage(new AddressPage(null, false));
                    break;
                case MenuItemType.Account:
                    Detail = new NavigationPage(new AccountPage());
                    break;
                case MenuItemType.Conditions:
                    Detail = new NavigationPage(new ConditionsPage());
                    break;
            }
            // Closing the menu reveals the detail that was just chosen.
            IsPresented = false;
            return Task.CompletedTask;
        }
    }
}
