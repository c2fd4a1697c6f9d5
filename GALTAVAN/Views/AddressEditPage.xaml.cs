/*
 * Lets the user edit an address book entry in a modal sheet and send it to the server. The
 * constructor copies the given entry's fields into the view model that the page's markup binds.
 * The save handler checks the fields in screen order and posts the edited entry as JSON. On a
 * successful reply it raises OnSaved with the view model and closes the modal. An Id of 0 is
 * replaced by the id the server returns.
 */
using System;
using Acr.UserDialogs;
using Newtonsoft.Json;
using System.Net.Http;
using GALTAVAN.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using GALTAVAN.Resources;
using GALTAVAN.Models;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressEditPage : BasePage
    {
        /// <summary>
        /// Set on first appearance so focus moves to the first-name entry only once, not each time
        /// the page reappears.
        /// </summary>
        bool Inited = false;
        AddressEditPageViewModel viewModel;


        public AddressEditPage(AddressBook abook)
        {
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetModalPresentationStyle(On<Xamarin.Forms.PlatformConfiguration.iOS>(), UIModalPresentationStyle.FormSheet);

            InitializeComponent();
            // The view model is the BindingContext created by InitializeComponent, so this cast
            // must come after that call.
            viewModel = (AddressEditPageViewModel)BindingContext;

            viewModel.Id = abook.adr_id;
            viewModel.Firstname = abook.adr_firstname;
            viewModel.Name = abook.adr_name;
            viewModel.Address = abook.adr_address;
            viewModel.Npa = abook.adr_npa;
            viewModel.City = abook.adr_city;
            viewModel.CountryCode = abook.adr_countrycode;
            viewModel.Phone = abook.adr_phone;

            // Fills the country picker; the chosen country is read back from the picker on save
            // rather than from these fields.
            viewModel.Countries = App.ShopCart.CountryList;
        }

        protected override void OnAppearing()
        {
            if (!Inited)
            {
                Inited = true;
                EntryFirstname.FocusEntry(false);
            }
            base.OnAppearing();
        }

        async void BtnCancel_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        public delegate void OnSavedDelegate(AddressEditPageViewModel model);
        public event OnSavedDelegate OnSaved;

        async void BtnSave_Clicked(object sender, System.EventArgs e)
        {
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

            // The country has no required-field helper, so a null selection stops the save with
            // its own alert.
            if (ComboCountries.SelectedItem == null)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.RegisterPage_ErrorCountry, Texts.Common_OK);
                return;
            }
            // Written before the request body is built so the posted entry carries the chosen
            // country's code.
            viewModel.CountryCode = ((Country)ComboCountries.SelectedItem).Code;

            if (!await ValidateRequiredField(EntryPhone, Texts.RegisterPage_Phone))
                return;

            // Runs after the required check, so an empty phone gets the required-field message
            // first.
            if (!await ValidatePhoneField(EntryPhone, Texts.RegisterPage_Phone))
                return;

            try
            {
                UserDialogs.Instance.ShowLoading(Texts.AddressEditPage_UpdateAddress);

                var httpContent = new StringContent(JsonConvert.SerializeObject(
                    new AddressBook
                    {
                        adr_id = viewModel.Id,
                        adr_firstname = viewModel.Firstname,
                        adr_name = viewModel.Name,
                        adr_address = viewModel.Address,
                        adr_npa = viewModel.Npa,
                        adr_city = viewModel.City,
                        adr_countrycode = viewModel.CountryCode,
                        adr_phone = viewModel.Phone
                    })
                    , System.Text.Encoding.UTF8, "application/json");

                var result = await App.ShopCart.HttpClient.PostAsync(Constants.ApiUri + "/EditAddress", httpContent);
                // Hides the spinner on the path where the request returned; the catch hides it
                // when PostAsync or any later step throws.
                UserDialogs.Instance.HideLoading();
                if (result.IsSuccessStatusCode)
                {
                    var resultEdit = JsonConvert.DeserializeObject<JsonEditResult>
                        (await result.Content.ReadAsStringAsync());
                        
                    // A success status whose body reports failure is sent to the catch, like a
                    // failing status, so both show the same server error.
                    if (!resultEdit.Success)
                        throw new Exception();
                    
                    // For example, an entry opened with adr_id 0 takes resultEdit.NewId, say 57,
                    // so OnSaved subscribers see the stored id; a non-zero id is kept.
                    if (viewModel.Id == 0)
                        viewModel.Id = resultEdit.NewId;
                }
                else
                    throw new Exception();
            }
            catch
            {
                UserDialogs.Instance.HideLoading();
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.Common_ErrorServer, Texts.Common_OK);
                // Leaves the page open for another try and skips OnSaved, since nothing was
                // confirmed saved.
                return;
            }

            // Subscribers get the same view model instance, only after a confirmed save and before
            // the modal is popped.
            if(OnSaved!=null)
                OnSaved(viewModel);

            await Navigation.PopModalAsync();
        }
    }
}
