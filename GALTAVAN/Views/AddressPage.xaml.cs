/*
 * Shows the user's saved addresses from the API and lets them pick one as the cart's delivery
 * address, switch delivery to the billing address, or add, edit and delete entries. The list is
 * loaded once on first appearance; any failure shows an error and pops the page. Swipe handlers
 * store the swiped row in itemIndex, which the edit and delete handlers read. Whenever the cart's
 * delivery choice changes, the parent order page is told to refresh through UpdateViewModel.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GALTAVAN.Models;
using GALTAVAN.Resources;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressPage : BasePage {
        /// <summary>
        /// Taken from the BindingContext declared in XAML, so it is only available after
        /// InitializeComponent has run.
        /// </summary>
        AddressPageViewModel viewModel;
        readonly ShopPageOrder parentPage;
        /// <summary>
        /// Guards the load so that appearing again, for example after the modal edit sheet closes,
        /// does not refetch and replace the list.
        /// </summary>
        bool inited = false;

        public AddressPage(ShopPageOrder ParentPage, bool ShowTitle = true) {
            InitializeComponent();
            parentPage = ParentPage;
            viewModel = (AddressPageViewModel)BindingContext;
            viewModel.ShowTitle = ShowTitle;
        }

        protected override async void OnAppearing() {
            try {
                if(!inited) {
                    inited = true;
                    UserDialogs.Instance.ShowLoading(Texts.AddressPage_LoadingAddressBooks);
                    // The request is sent with an empty JSON body.
                    var c = new System.Net.Http.StringContent(string.Empty, System.Text.Encoding.UTF8, "application/json");
                    var response = await App.ShopCart.HttpClient.PostAsync($"{Constants.ApiUri}/Addresses", c);
                    UserDialogs.Instance.HideLoading();
                    if(response.IsSuccessStatusCode) {
                        var rep = JsonConvert.DeserializeObject<JsonAddresses>(await response.Content.ReadAsStringAsync());
                        // A successful HTTP status whose payload reports Success false is handled
                        // the same way as an HTTP error.
                        if(!rep.Success) {
                            throw new Exception(Texts.AddressPage_ErrorLoading);
                        }
                        viewModel.Addresses = new System.Collections.ObjectModel.ObservableCollection<AddressBook>(rep.Addresses);
                    } else {
                        throw new Exception(Texts.AddressPage_ErrorLoading);
                    }
                }
            } catch(Exception ex) {
                // Hidden again here because PostAsync itself can throw before the earlier
                // HideLoading runs.
                UserDialogs.Instance.HideLoading();
                await DisplayAlert(Texts.Common_DlgTitleError, ex.Message, Texts.Common_OK);
                await Navigation.PopAsync();
            }
            base.OnAppearing();
        }

        /// <summary>
        /// Every selection is cancelled, so the list never keeps a highlighted row. Instead, the
        /// tapped address is passed to the cart with the first argument false, and the page closes.
        /// When there is no parent page, the handler returns early and the selection is left as is.
        /// </summary>
        async void ListViewAddresses_SelectionChanging(object sender, ItemSelectionChangingEventArgs e) {
            if(e.AddedItems.Count > 0) {
                if(parentPage == null) {
                    return;
                }
                var destBook = (AddressBook)e.AddedItems[0];
                App.ShopCart.SelectDelivery(false, destBook);
                e.Cancel = true;
                parentPage.UpdateViewModel();
                await Navigation.PopAsync();
            } else {
                e.Cancel = true;
            }
        }

        async void BtnToBill_Clicked(object sender, EventArgs e) {
            // Passing true with no address is the same call the delete handler uses when the
            // deleted address was the delivery address.
            App.ShopCart.SelectDelivery(true, null);
            if(parentPage != null) {
                parentPage.UpdateViewModel();
            }
            await Navigation.PopAsync();
        }

        async void BtnAdd_Clicked(object sender, EventArgs e) {
            await EditAddress(new AddressBook());
        }

        async void BtnEdit_Tapped(object sender, EventArgs e) {
            // itemIndex stays -1 unless a swipe has ended on a row, so a tap without a completed
            // swipe does nothing.
            if(itemIndex >= 0) {
                var destBook = viewModel.Addresses.ElementAt(itemIndex);
                await EditAddress(destBook);
            }
            ListViewAddresses.ResetSwipe(false);
        }

        async Task EditAddress(AddressBook destBook) {
            // Captured before saving, because the OnSaved callback overwrites adr_id with the
            // saved id. A fresh AddressBook from BtnAdd counts as new when its adr_id is 0.
            bool isNew = destBook.adr_id == 0;
            var aPage = new AddressEditPage(destBook);
            // Copies the saved fields into the same instance, so an existing row updates in place
            // and a new one gets its server id.
            aPage.OnSaved += (model) => {
                destBook.adr_id = model.Id;
                destBook.adr_firstname = model.Firstname;
                destBook.adr_name = model.Name;
                destBook.adr_address = model.Address;
                destBook.adr_npa = model.Npa;
                destBook.adr_city = model.City;
                destBook.adr_countrycode = model.CountryCode;
                destBook.adr_phone = model.Phone;
                if(isNew) {
                    viewModel.Addresses.Add(destBook);
                    // The index is looked up in DisplayItems because the displayed order can
                    // differ from the collection order.
                    var idx = ListViewAddresses.DataSource.DisplayItems.IndexOf(destBook);
                    ListViewAddresses.LayoutManager.ScrollToRowIndex(idx, false);
                } else {
                    // c'était la livraison sélectionnée
                    if(destBook.adr_id == App.ShopCart.DeliveryAddressId) {
                        App.ShopCart.SelectDelivery(false, destBook);
                        if(parentPage != null) {
                            parentPage.UpdateViewModel();
                        }
                    }
                }
            };
            await Navigation.PushModalAsync(new NavigationSheet(aPage));
        }

        async void BtnDelete_Tapped(object sender, EventArgs e) {
            if(itemIndex >= 0) {
                if(await DisplayAlert(Texts.AddressPage_DlgConfirmDeleteTitle, Texts.AddressPage_DlgConfirmDelete,
                    Texts.Common_Yes, Texts.Common_No)) {
                    // The row is read only after the user confirms.
                    var abook = viewModel.Addresses.ElementAt(itemIndex);
                    try {
                        UserDialogs.Instance.ShowLoading(Texts.AddressPage_DeleteAddress);
                        // The body is a JSON object with the single property id.
                        var c = new System.Net.Http.StringContent(JsonConvert.SerializeObject(new { id = abook.adr_id }), System.Text.Encoding.UTF8, "application/json");
                        var response = await App.ShopCart.HttpClient.PostAsync($"{Constants.ApiUri}/DeleteAddress", c);
                        UserDialogs.Instance.HideLoading();
                        if(response.IsSuccessStatusCode) {
                            string resultStr = await response.Content.ReadAsStringAsync();
                            var rep = JsonConvert.DeserializeObject<JsonResult>(resultStr);
                            if(!rep.Success) {
                                // The exception carries no message; the catch block always shows a
                                // fixed error text.
                                throw new Exception();
                            }
                        } else {
                            throw new Exception();
                        }
                    } catch {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert(Texts.Common_DlgTitleError, Texts.AddressPage_ErrorDeleting, Texts.Common_OK);
                        // On failure, the list and the cart's delivery choice are left unchanged.
                        return;
                    }
                    // c'était la livraison sélectionnée
                    if(App.ShopCart.DeliveryAddressId == abook.adr_id) {
                        App.ShopCart.SelectDelivery(true, null);
                        if(parentPage != null) {
                            parentPage.UpdateViewModel();
                        }
                    }
                    viewModel.Addresses.RemoveAt(itemIndex);
                }
            }
            ListViewAddresses.ResetSwipe(false);
        }

        int itemIndex = -1;
        void ListViewAddresses_SwipeStarted(object sender, SwipeStartedEventArgs e) {
            // Cleared at the start of each swipe so that an index from an earlier swipe is not
            // used while a new one is in progress.
            itemIndex = -1;
        }

        void ListViewAddresses_SwipeEnded(object sender, SwipeEndedEventArgs e) {
            itemIndex = e.ItemIndex;
        }
    }
}
