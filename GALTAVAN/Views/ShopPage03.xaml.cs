/*
 * Code-behind for a shop step where the user picks one or three of a listed cigar, or none, and
 * records that choice in the shared App.ShopCart before pushing ShopPage04. The quantity buttons
 * pass their CommandParameter to SaveCigar, which finds the cigar in the view model's ShopCigars.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;

using GALTAVAN.Models;
using GALTAVAN.ViewModels;
using GALTAVAN.Helper;

using Syncfusion.XForms.Buttons;
using GALTAVAN.Resources;

namespace GALTAVAN.Views
{
    public partial class ShopPage03 : ContentPage
    {
        private ShopPage03ViewModel viewModel;

        public ShopPage03()
        {
            InitializeComponent();
            // The cast relies on the BindingContext that InitializeComponent sets from the XAML,
            // so it must come after that call.
            viewModel = (ShopPage03ViewModel)BindingContext;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void ListViewCigars_SelectionChanging(object sender, Syncfusion.ListView.XForms.ItemSelectionChangingEventArgs e)
        {
            // Cancelling every selection change keeps rows unselectable, so choices are made only
            // through the buttons.
            e.Cancel = true;
        }

        private async void OneButton_Clicked(object sender, EventArgs e)
        {
            await SaveCigar(((Xamarin.Forms.Button)sender).CommandParameter, 1);
        }

        private async void ThreeButton_Clicked(object sender, EventArgs e)
        {
            await SaveCigar(((Xamarin.Forms.Button)sender).CommandParameter, 3);
        }

        private async Task<bool> SaveCigar(object CigarIdStr, int Quantity)
        {
            if (CigarIdStr == null)
            {
                return false;
            }
            try
            {
                int CigarId = Convert.ToInt32(CigarIdStr);
                // Convert throws on a non-numeric parameter, and Single throws unless exactly one
                // cigar has this id; either way the catch returns false and no page is pushed.
                App.ShopCart.SelectCigar(viewModel.ShopCigars.Single(sw => sw.Id == CigarId), Quantity);

                await Navigation.PushAsync(new ShopPage04());
                return true;
            }
            catch
            {
                return false;
            }
        }

        private async void NoCigarButton_Clicked(object sender, EventArgs e)
        {
            // Skipping the cigar is allowed only once a wine is already in the cart.
            if (App.ShopCart.SelectedWine == null)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.ShopPage03_ErrorNothingSelected, Texts.Common_OK);
            }
            else
            {
                // A null cigar with quantity 0 records that no cigar was chosen.
                App.ShopCart.SelectCigar(null, 0);

                await Navigation.PushAsync(new ShopPage04());
            }
        }
    }
}
