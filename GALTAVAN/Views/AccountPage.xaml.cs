/*
 * Code-behind for the account screen, where a user logs in, logs out, registers or edits billing
 * details. After each of these actions it copies the shop cart's customer, or a blank one on
 * logout, into the view model's Customer. Login checks the entry fields before calling DoLogin.
 * Registration and address editing open modal pages and refresh Customer only when they confirm.
 */
using System;
using GALTAVAN.Controls;
using GALTAVAN.Models;
using GALTAVAN.Resources;
using GALTAVAN.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : BasePage
    {
        private AccountPageViewModel viewModel;

        public AccountPage()
        {
            InitializeComponent();
            // The view model comes from the BindingContext that InitializeComponent sets up, so
            // this line must run after it.
            viewModel = (AccountPageViewModel)this.BindingContext;
        }

        private async void BtnLogoff_Clicked(object sender, EventArgs e)
        {
            if (!await DisplayAlert(Texts.Common_DlgTitleConfirm, Texts.AccountPage_ConfirmLogout, Texts.Common_Yes, Texts.Common_No))
                return;

            // Logout first puts the cart back on an anonymous client, then shows an empty
            // Customer.
            App.ShopCart.LoadAnonymousClient(true);
            viewModel.Customer = new Customer();
        }

        private async void BtnModifyAddress_Clicked(object sender, EventArgs e)
        {
            ModifyBillingPage modifyBillingPage = new ModifyBillingPage();
            // This runs only when the page raises OnConfirmed, so cancelling leaves the shown
            // customer as it was.
            modifyBillingPage.OnConfirmed += delegate ()
            {
                viewModel.Customer = App.ShopCart.Customer;
            };

            await Navigation.PushModalAsync(new NavigationSheet(modifyBillingPage));
        }

        private async void BtnLogin_Clicked(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure, so the email format is
            // checked only when a username was entered.
            if (!await ValidateRequiredField(EntryUsername, Texts.ShopPageOrder_EntryUsername)) return;
            if (!await ValidateEmailField(EntryUsername, Texts.ShopPageOrder_EntryUsername)) return;
            if (!await ValidateRequiredField(EntryPassword, Texts.ShopPageOrder_EntryPassword)) return;

            if (await DoLogin(viewModel.LoginUsername, viewModel.LoginPassword))
            {
                // The credentials are cleared only after a successful login, so a failed attempt
                // keeps them for another try.
                viewModel.LoginUsername = string.Empty;
                viewModel.LoginPassword = string.Empty;
                viewModel.Customer = App.ShopCart.Customer;
            }
        }

        private async void BtnRegister_Clicked(object sender, EventArgs e)
        {
            RegisterPage registerPage = new RegisterPage();
            registerPage.OnConfirmed += delegate ()
            {
                viewModel.Customer = App.ShopCart.Customer;
            };

            await Navigation.PushModalAsync(new NavigationSheet(registerPage));
        }
    }
}
