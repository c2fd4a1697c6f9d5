/*
 * Each time the page appears, it posts an empty JSON body to the Orders endpoint through the
 * shared cart HttpClient, reads the reply as JsonOrders and replaces the view model's Orders. Any
 * failure along the way hides the loading indicator and shows an error alert instead.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GALTAVAN.Controls;
using GALTAVAN.ViewModels;
using GALTAVAN.Models;
using Syncfusion.ListView.XForms;
using System.Collections.ObjectModel;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersPage : BasePage
    {
        OrdersPageViewModel viewModel;

        public OrdersPage()
        {
            InitializeComponent();
            // Read after InitializeComponent so any binding context the XAML assigns is already in
            // place.
            viewModel = (OrdersPageViewModel)BindingContext;
        }

        protected override async void OnAppearing()
        {
            try
            {
                UserDialogs.Instance.ShowLoading(GALTAVAN.Resources.Texts.AddressPage_LoadingAddressBooks);

                var content = new StringContent(string.Empty, Encoding.UTF8, "application/json");

                var response = await App.ShopCart.HttpClient.PostAsync($"{Constants.ApiUri}/Orders", content);

                UserDialogs.Instance.HideLoading();

                // A failed HTTP status and a false Success flag both throw, so they share the
                // single catch path.
                if (!response.IsSuccessStatusCode)
                    throw new Exception();

                var jsonString = await response.Content.ReadAsStringAsync();
                var jsonObject = JsonConvert.DeserializeObject<JsonOrders>(jsonString);
                
                if (!jsonObject.Success)
                    throw new Exception();

                // A new collection replaces the old one on every appearance rather than appending.
                viewModel.Orders = new ObservableCollection<Order>(jsonObject.Orders);
            }
            catch (Exception)
            {
                // Hidden here too because the request itself can throw before the earlier
                // HideLoading runs.
                UserDialogs.Instance.HideLoading();
                await DisplayAlert(GALTAVAN.Resources.Texts.Common_DlgTitleError, GALTAVAN.Resources.Texts.OrdersPage_ErrorLoading, GALTAVAN.Resources.Texts.Common_OK);
            }

            // Runs only after the awaited load has finished or failed.
            base.OnAppearing();
        }
    }
}
