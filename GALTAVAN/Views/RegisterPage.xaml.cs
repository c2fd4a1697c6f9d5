/*
 * A modal registration form whose fields bind to a RegisterPageViewModel taken from the page's
 * BindingContext, with the country list shared from App.ShopCart. The register button checks the
 * fields in a fixed order and stops at the first failure with an alert. If every check passes, it
 * posts the whole view model as JSON to the Register endpoint and stores the returned customer in
 * App.ShopCart. It then raises OnConfirmed and closes the modal. Any failure leaves the page open
 * so the user can correct the input.
 */
using System;
using System.Text.RegularExpressions;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using GALTAVAN.Controls;
using GALTAVAN.Models;
using GALTAVAN.Resources;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Views
{
    public partial class RegisterPage : BasePage
    {
        RegisterPageViewModel viewModel;
        /// <summary>
        /// Set on the first OnAppearing so the email entry takes focus only once, not each time the
        /// page reappears, for example after returning from the conditions page.
        /// </summary>
        bool Inited = false;

        public delegate void OnConfirmedDelegate();
        /// <summary>
        /// Raised only after a successful registration has stored the customer, and before the
        /// modal is popped.
        /// </summary>
        public event OnConfirmedDelegate OnConfirmed;

        public RegisterPage () : base()
        {
            On<iOS>().SetModalPresentationStyle(UIModalPresentationStyle.FormSheet);
            InitializeComponent ();

            // Read after InitializeComponent; the cast throws if the binding context is not a
            // RegisterPageViewModel.
            viewModel = (RegisterPageViewModel)BindingContext;
            // The picker's items are the same country list the cart holds.
            viewModel.Countries = App.ShopCart.CountryList;
        }

        protected override void OnAppearing()
        {
            if (!Inited)
            {
                Inited = true;
                EntryEmail.FocusEntry(false);
            }
            base.OnAppearing();
        }

        /// <summary>
        /// Checks run in form order: email, password strength, confirmation, name and address
        /// fields, country, phone, then accepted conditions. The first failure returns before any
        /// request is sent.
        /// </summary>
        async void BtnRegister_Clicked(Object sender, EventArgs e)
        {
            if (!await ValidateRequiredField(EntryEmail, Texts.RegisterPage_Email))
                return;
            if (!await ValidateEmailField(EntryEmail, Texts.RegisterPage_Email))
                return;
            if (!await ValidateRequiredField(EntryPassword, Texts.RegisterPage_Password))
                return;

            // The lookaheads require at least one lowercase letter, one uppercase letter, one
            // digit and one character from the symbol class. For example, "Abc1" fails for lack of
            // a symbol, and "Abc1!" passes.
            Regex regex = new Regex(@"^((?=.*[a-z])(?=.*[A-Z])(?=.*\d))(?=.*[#\$\^\+=!\*\(\)@%&-\/\{\}\[\]\\§,;\.\|:-<>©®•¥°\?""£_\~]).+$");
            if (!regex.IsMatch(EntryPassword.Text))
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.Register_ErrorPassword, Texts.Common_OK);
                EntryPassword.FocusEntry(true);
                return;
            }

            // A null confirmation is rejected outright; otherwise the bound view model values must
            // match exactly.
            if (EntryConfirm.Text == null || viewModel.Password != viewModel.Confirm)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.Register_ErrorConfirm, Texts.Common_OK);
                EntryConfirm.FocusEntry(true);
                return;
            }

            if (!await ValidateRequiredField(EntryFirstname, Texts.RegisterPage_Firstname))
                return;
            if (!await ValidateRequiredField(EntryName, Texts.RegisterPage_Lastname))
                return;
            if (!await ValidateRequiredField(EntryAddress, Texts.RegisterPage_Address))
                return;
            if (!await ValidateRequiredField(EntryZip, Texts.RegisterPage_Zip))
                return;
            if (!await ValidateRequiredField(EntryCity, Texts.RegisterPage_City))
                return;

            if (ComboCountries.SelectedItem == null)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorCountry, Texts.Common_OK);
                return;
            }
            // The selected country's code is copied into the view model so it is included in the
            // serialized request.
            viewModel.CountryCode = ((Country)ComboCountries.SelectedItem).Code;
            if (!await ValidateRequiredField(EntryPhone, Texts.RegisterPage_Phone))
                return;
            if (!await ValidatePhoneField(EntryPhone, Texts.RegisterPage_Phone))
                return;

            if (!viewModel.Accepted)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorConditions, Texts.Common_OK);
                return;
            }

            // Every path that follows hides this indicator: either right after PostAsync returns
            // or in the catch block.
            UserDialogs.Instance.ShowLoading(Texts.RegisterPage_Registering);

            try
            {
                var jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(viewModel);
                var postBody = new System.Net.Http.StringContent(jsonStr, System.Text.Encoding.UTF8, "application/json");
                var customerResponse = await App.ShopCart.HttpClient.PostAsync($"{Constants.ApiUri}/Register", postBody);
                UserDialogs.Instance.HideLoading();
                if (customerResponse.IsSuccessStatusCode)
                {
                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<AccountResult>(
                       await customerResponse.Content.ReadAsStringAsync());
                    // On success, control falls out of the try block to raise OnConfirmed and
                    // close the page.
                    if (result.Success)
                        App.ShopCart.Customer = result.Customer;
                    else switch (result.ErrorCode)
                    {
                        case 1:
                            await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorInvalid, Texts.Common_OK);
                            return;
                        case 2:
                        case 3:
                            await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorCreatingUser, Texts.Common_OK);
                            return;
                        case 4:
                            await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorExists, Texts.Common_OK);
                            return;
                        default:
                            await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorRegistering, Texts.Common_OK);
                            return;
                    }
                }
                else
                {
                    await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorRegistering, Texts.Common_OK);
                    return;
                }
            }
            catch { UserDialogs.Instance.HideLoading(); await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorRegistering, Texts.Common_OK); return; }

            // Reached only when the server reported success.
            OnConfirmed?.Invoke();

            await Navigation.PopModalAsync();
        }

        async void BtnCancel_Clicked(Object sender, EventArgs e)
        {
            // Closes the modal without registering or raising OnConfirmed.
            await Navigation.PopModalAsync();
        }

        async void Conditions_Tapped(Object sender, EventArgs e)
        {
            // The conditions page is pushed onto the stack instead of shown modally, so the
            // registration form keeps its entered data underneath.
            await Navigation.PushAsync(new ConditionsPage());
        }
    }
}
