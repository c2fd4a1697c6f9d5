/*
 * Builds the side-menu entries and binds them to the list. A chosen entry's id is passed to the
 * root page's navigation, and separator rows cannot be selected. Each row's height is set from the
 * shop cart state, and a zero height hides the row. RefreshList asks the list to redraw after that
 * state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.ListView.XForms;
using GALTAVAN.Models;
using GALTAVAN.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        List<HomeMenuItem> menuItems;
        /// <summary>
        /// The cast yields null when the app's main page is not a MainPage.
        /// </summary>
        private MainPage RootPage { get => Application.Current.MainPage as MainPage; }

        public MenuPage()
        {
            InitializeComponent();
            menuItems = new List<HomeMenuItem>()
            {
                new HomeMenuItem() {Id = MenuItemType.Order, Title="Nouvelle commande" },
                new HomeMenuItem() {Id = MenuItemType.Separator, Title="" },
                new HomeMenuItem() {Id = MenuItemType.Commands, Title="Mes commandes" },
                new HomeMenuItem() {Id = MenuItemType.Addresses, Title="Mes adresses" },
                new HomeMenuItem() {Id = MenuItemType.Account, Title="Mon compte" },
                new HomeMenuItem() {Id = MenuItemType.Separator, Title="" },
                new HomeMenuItem() {Id = MenuItemType.Conditions, Title="Conditions" },

            };

            ListViewMenu.ItemsSource = menuItems;
            ListViewMenu.SelectedItem = menuItems[0];
        }
        public void RefreshList()
        {
            ListViewMenu.RefreshView();
        }

        async void ListViewMenu_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            // Events with no added items, such as a deselection, have nothing to navigate to.
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            var id = (int)((HomeMenuItem)e.AddedItems.First()).Id;
            await RootPage.NavigateFromMenu(id);
        }

        void ListViewMenu_SelectionChanging(object sender, Syncfusion.ListView.XForms.ItemSelectionChangingEventArgs e)
        {
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            
            var id = ((HomeMenuItem)e.AddedItems.First()).Id;
            if (id == MenuItemType.Separator)
            {
                // Cancelling keeps the previous selection, so a separator never becomes selected
                // and never reaches navigation.
                e.Cancel = true;
            }
        }

        void ListViewMenu_QueryItemSize(object sender, Syncfusion.ListView.XForms.QueryItemSizeEventArgs e)
        {
            // Until the cart is ready, only index 0 (the order entry) and index 1 (the first
            // separator) keep their height. For example, index 2, "Mes commandes", gets size 0.
            if (!App.ShopCart.Ready && e.ItemIndex > 1)
            {
                e.ItemSize = 0;
                e.Handled = true;
                return;
            }

            // Without a customer, the orders and addresses rows are hidden. Other rows leave
            // Handled false and keep their default size.
            if (App.ShopCart.Customer == null)
            {
                if (menuItems[e.ItemIndex].Id == MenuItemType.Commands || menuItems[e.ItemIndex].Id == MenuItemType.Addresses)
                {
                    e.ItemSize = 0;
                    e.Handled = true;
                }
            }
        }
    }
}
