/*
 * Lets the user edit the shopping cart customer's billing details in a modal page and sends them
 * to the server. The constructor copies the country list and the fields of App.ShopCart.Customer
 * into the bound view model. The Modify handler checks the entries in screen order, takes the
 * country code from the combo box and posts the whole view model as JSON. On a successful reply it
 * replaces App.ShopCart.Customer, raises OnConfirmed and closes the page; any failure shows an
 * error alert and leaves the page open.
 */
using System;
using System.Net.Http;
using System.Text;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms.Xaml;
using GALTAVAN.Models;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ModifyBillingPage : BasePage
	{
		/// <summary>
		/// Raised with no arguments, and only after the server accepted the update, so handlers can
		/// read the new App.ShopCart.Customer.
		/// </summary>
		public delegate void OnConfirmedDelegate();
		public event OnConfirmedDelegate OnConfirmed;

		private ModifyBillingPageViewModel viewModel;
		/// <summary>
		/// Makes OnAppearing focus the first name entry only on the first appearance; later
		/// appearances leave focus as it is.
		/// </summary>
		private bool Inited = false;

		public ModifyBillingPage()
		{
			// Shows the page as a form sheet when it is presented modally on iOS; this setting
			// applies only to iOS.
			Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetModalPresentationStyle(On<Xamarin.Forms.PlatformConfiguration.iOS>(), Xamarin.Forms.PlatformConfiguration.iOSSpecific.UIModalPresentationStyle.FormSheet);
			InitializeComponent();
			// The XAML must set BindingContext to a ModifyBillingPageViewModel, otherwise this
			// cast throws.
			viewModel = (ModifyBillingPageViewModel)BindingContext;
			viewModel.Countries = App.ShopCart.CountryList;
			viewModel.Firstname = App.ShopCart.Customer.cus_firstname;
			viewModel.Name = App.ShopCart.Customer.cus_name;
			viewModel.Address = App.ShopCart.Customer.cus_address;
			viewModel.Npa = App.ShopCart.Customer.cus_npa;
			viewModel.City = App.ShopCart.Customer.cus_city;
			viewModel.CountryCode = App.ShopCart.Customer.cus_countrycode;
			viewModel.Phone = App.ShopCart.Customer.cus_phone;
		}

		protected override void OnAppearing()
		{
			if(!Inited)
			{
				Inited = true;
				EntryFirstname.FocusEntry();
			}

			base.OnAppearing();
		}

		async private void BtnModify_Clicked(object sender, EventArgs e)
		{
			// Each check returns from the handler as soon as one yields false, so nothing is sent
			// until every field passes.
			if(! await ValidateRequiredField(EntryFirstname, GALTAVAN.Resources.Texts.RegisterPage_Firstname))
				return;
			if(!await ValidateRequiredField(EntryName, GALTAVAN.Resources.Texts.RegisterPage_Lastname))
				return;
			if(!await ValidateRequiredField(EntryAddress, GALTAVAN.Resources.Texts.RegisterPage_Address))
				return;
			if(!await ValidateRequiredField(EntryZip, GALTAVAN.Resources.Texts.RegisterPage_Zip))
				return;
			if(!await ValidateRequiredField(EntryCity, GALTAVAN.Resources.Texts.RegisterPage_City))
				return;

			if(ComboCountries.SelectedItem == null)
			{
				await DisplayAlert(GALTAVAN.Resources.Texts.Common_DlgTitleError, GALTAVAN.Resources.Texts.RegisterPage_ErrorCountry, GALTAVAN.Resources.Texts.Common_OK);
				return;
			}
			// The selected country replaces the code loaded in the constructor, because the view
			// model itself is what gets serialized below.
			viewModel.CountryCode = ((Country)ComboCountries.SelectedItem).Code;

			if(!await ValidateRequiredField(EntryPhone, GALTAVAN.Resources.Texts.RegisterPage_Phone))
				return;
			// Phone is checked twice: first that it is present, then with the separate phone
			// check.
			if(!await ValidatePhoneField(EntryPhone, GALTAVAN.Resources.Texts.RegisterPage_Phone))
				return;

			// Try to modify billing address
			UserDialogs.Instance.ShowLoading(GALTAVAN.Resources.Texts.ModifyBillingPage_UpdateAddress);
			try
			{
				// Prepare http content for server
				StringContent contentPost = new StringContent(JsonConvert.SerializeObject(viewModel), Encoding.UTF8, "application/json");

				// Try to modify billing address
				var responseMessage = await App.ShopCart.HttpClient.PostAsync(Constants.ApiUri+ "/Update", contentPost);
				// Hidden before the status check, so both the success and error paths go on
				// without the loading dialog.
				UserDialogs.Instance.HideLoading();
				if(responseMessage.IsSuccessStatusCode)
				{
					var result = JsonConvert.DeserializeObject<JsonModifyResult>(await responseMessage.Content.ReadAsStringAsync());
					if(result.Success)
					{
						App.ShopCart.Customer = result.Customer;
					}
					else
					{
						// A success status whose body reports Success false counts as a failed
						// update: the page stays open and OnConfirmed is not raised.
						await DisplayAlert(GALTAVAN.Resources.Texts.Common_DlgTitleError, GALTAVAN.Resources.Texts.ModifyBillingPage_ErrorUpdating, GALTAVAN.Resources.Texts.Common_OK);
						return;
					}
				}
				else
				{
					await DisplayAlert(GALTAVAN.Resources.Texts.Common_DlgTitleError, GALTAVAN.Resources.Texts.ModifyBillingPage_ErrorUpdating, GALTAVAN.Resources.Texts.Common_OK);
					return;
				}
			}
			// The modify process seems to have filed
			catch
			{
				// Catches any exception, such as a network error or a body that cannot be
				// deserialized, and hides the loading dialog in case the try block did not reach
				// that step.
				UserDialogs.Instance.HideLoading();
				await DisplayAlert(GALTAVAN.Resources.Texts.Common_DlgTitleError, GALTAVAN.Resources.Texts.ModifyBillingPage_ErrorUpdating, GALTAVAN.Resources.Texts.Common_OK);
				return;
			}

			if(OnConfirmed != null)
				OnConfirmed();
			await Navigation.PopModalAsync();
		}

		async private void BtnCancel_Clicked(object sender, EventArgs e)
		{
			// Closes without sending anything or raising OnConfirmed, so App.ShopCart.Customer
			// keeps its old values.
			await Navigation.PopModalAsync();
		}
	}
}
