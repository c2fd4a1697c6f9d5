/*
 * Lets the user pick a wine to buy through per-row buttons, because the list itself refuses
 * selection. Each button's CommandParameter carries a wine id; the one- and three-bottle buttons
 * look that id up in the view model's ShopWines, record the wine and quantity in App.ShopCart,
 * then push ShopPage03. The no-wine button records a null wine with quantity 0 before the same
 * navigation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using GALTAVAN.ViewModels;
using Syncfusion.ListView.XForms;
using GALTAVAN.Models;

namespace GALTAVAN.Views
{
    public partial class ShopPage02 : ContentPage
    {
        ShopPage02ViewModel viewModel;

        public ShopPage02()
        {
            InitializeComponent();
            // The view model is the BindingContext created by InitializeComponent, so this cast
            // must come after it.
            viewModel = (ShopPage02ViewModel)BindingContext;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void ListViewWines_SelectionChanging(object sender, ItemSelectionChangingEventArgs e)
        {
            // Cancelling every selection keeps rows unselectable, leaving the buttons as the only
            // way to choose.
            e.Cancel = true;
        }

        async void OneButton_Clicked(object sender, EventArgs e)
        {
            await SaveWine(((Button)sender).CommandParameter, 1);
        }

        async void ThreeButton_Clicked(object sender, EventArgs e)
        {
            await SaveWine(((Button)sender).CommandParameter, 3);
        }

        async Task<bool> SaveWine(object WineIdStr, int Quantity)
        {
            if (WineIdStr is null) return false;

            try
            {
                // A parameter of "7" becomes 7. A failed conversion, or Single finding no match or
                // more than one, ends in the catch, which returns false without navigating.
                int WineId = Convert.ToInt32(WineIdStr);

                App.ShopCart.SelectWine(
                    viewModel.ShopWines.Single(sw => sw.Id == WineId), 
                    Quantity
                    );

                await Navigation.PushAsync(new ShopPage03());

                return true;
            }
            catch
            {
                return false;
            }
        }

        async void NoWineButton_Clicked(object sender, EventArgs e)
        {
            App.ShopCart.SelectWine(null, 0);
            await Navigation.PushAsync(new ShopPage03());
        }
    }
}
