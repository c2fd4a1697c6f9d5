/*
 * Collects card details on a checkout page, shows them masked, and stores the accepted values in
 * the shared App.ShopCart. Each entry is cleared when focused so the full value can be typed. When
 * focus leaves, the value is checked, written to the cart (empty if rejected) and the field is
 * masked again. The buy button checks that all three values are present and saves or removes the
 * remembered card in SecureStorage. It then posts the order to the API to get a Stripe payment
 * intent and confirms that intent with a card payment method. The order is finalized either
 * straight away or after a 3D Secure web page reports success.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Stripe;
using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GALTAVAN.Models;
using GALTAVAN.Resources;
using GALTAVAN.ViewModels;
using Application = Xamarin.Forms.Application;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditCardPage : BasePage
    {
        /// <summary>
        /// Taken from the XAML BindingContext; only RememberMe is read and written here.
        /// </summary>
        CreditCardPageViewModel viewModel;
        /// <summary>
        /// Stays false until the first automatic focus, so later appearances of the page do not
        /// steal focus again.
        /// </summary>
        bool Inited = false;

        /// <summary>
        /// Initialize a new <see cref="CreditCardPage"/>.
        /// </summary>
        public CreditCardPage()
        {
            // Must run first: it sets the BindingContext and creates the Entry fields used by the
            // lines below.
            InitializeComponent();

            viewModel = (CreditCardPageViewModel)BindingContext;

            // The entries show only masked forms of any card data already in the cart; the real
            // values stay in App.ShopCart.
            EntryCard.Text = ObfuscateNumber(App.ShopCart.CardNumber);
            EntryValidity.Text = ObfuscateValidity(App.ShopCart.CardValidity);
            EntryCvc.Text = ObfuscateCVC(App.ShopCart.CardCvc);

            viewModel.RememberMe = App.ShopCart.CardRemember;
        }

        /// <summary>
        /// Keeps the last four characters, e.g. "4111 1111 1111 1234" becomes "**** **** ****
        /// 1234"; null or values shorter than five characters give an empty string.
        /// </summary>
        private string ObfuscateNumber(string value)
        {
            if (String.IsNullOrEmpty(value) || value.Length < 5)
                return String.Empty;
            return "**** **** **** " + value.Substring(value.Length - 4);
        }

        private string ObfuscateValidity(string value)
        {
            if (String.IsNullOrEmpty(value) || value.Length < 2)
                return String.Empty;
            return "**/" + value.Substring(value.Length - 2);
        }

        private string ObfuscateCVC(string value)
        {
            if (String.IsNullOrEmpty(value))
                return String.Empty;
            return "***";
        }

        /// <summary>
        /// Clearing on focus means the user retypes the whole value instead of editing the mask.
        /// </summary>
        private void EntryCard_Focused(object sender, FocusEventArgs e)
        {
            EntryCard.Text = String.Empty;
        }

        private void EntryValidity_Focused(object sender, FocusEventArgs e)
        {
            EntryValidity.Text = String.Empty;
        }

        private void EntryCvc_Focused(object sender, FocusEventArgs e)
        {
            EntryCvc.Text = String.Empty;
        }

        private async void EntryCard_Unfocused(object sender, FocusEventArgs e)
        {
            // The number must be exactly 19 characters, e.g. four groups of four digits separated
            // by single spaces; another non-empty length clears the stored number without an
            // alert. An empty entry leaves the stored number unchanged, so focusing and leaving
            // without typing restores the old mask.
            if (!String.IsNullOrEmpty(EntryCard.Text) && EntryCard.Text.Length != 19)
                App.ShopCart.CardNumber = String.Empty;
            else if (!String.IsNullOrEmpty(EntryCard.Text))
            {
                System.Text.RegularExpressions.Regex regexCardVisa = new System.Text.RegularExpressions.Regex("^4[0-9]{12}(?:[0-9]{3})?$");
                System.Text.RegularExpressions.Regex regexCardMasterCard = new System.Text.RegularExpressions.Regex("^5[1-5][0-9]{14}$");

                // Spaces are removed only for the pattern checks; the spaced text is what gets
                // stored.
                string enteredNumber = EntryCard.Text.Replace(" ", "");

                // The Visa pattern takes a 4 followed by 12 or 15 more digits; the Mastercard
                // pattern takes 51 to 55 followed by 14 digits.
                bool valid = regexCardVisa.IsMatch(enteredNumber);
                if (!valid)
                    valid = regexCardMasterCard.IsMatch(enteredNumber);

                if (!valid)
                    await DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorInvalidCard, Texts.Common_OK);

                App.ShopCart.CardNumber = valid ? EntryCard.Text : String.Empty;
            }

            // Re-masks from the cart, so a rejected number leaves the field blank.
            EntryCard.Text = ObfuscateNumber(App.ShopCart.CardNumber);
        }

        private async void EntryValidity_Unfocused(object sender, FocusEventArgs e)
        {
            // Only the five-character MM/yy form is checked; other non-empty lengths clear the
            // stored date silently.
            if (!String.IsNullOrEmpty(EntryValidity.Text) && EntryValidity.Text.Length != 5)
                App.ShopCart.CardValidity = String.Empty;
            else if (!String.IsNullOrEmpty(EntryValidity.Text))
            {
                // The invariant culture decides the century of the two-digit year.
                bool valid = DateTime.TryParseExact(EntryValidity.Text, "MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime validatedDate);

                if (valid)
                {
                    int year = validatedDate.Year;
                    int month = validatedDate.Month;
                    // The card counts as valid through the last day of its month: for a 30-day
                    // month, the check compares the 30th of that month with today.
                    int day = DateTime.DaysInMonth(year, month);
                    if (new DateTime(year, month, day) < DateTime.Today)
                        valid = false;
                }

                if (!valid)
                    await DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorInvalidDate, Texts.Common_OK);

                App.ShopCart.CardValidity = valid ? EntryValidity.Text : String.Empty;
            }

            EntryValidity.Text = ObfuscateValidity(App.ShopCart.CardValidity);
        }

        private void EntryCvc_Unfocused(object sender, FocusEventArgs e)
        {
            // The CVC must be three characters that parse as an integer; unlike the other fields,
            // a bad value gets no alert.
            if (!String.IsNullOrEmpty(EntryCvc.Text) && EntryCvc.Text.Length != 3)
                App.ShopCart.CardCvc = String.Empty;
            else if (!String.IsNullOrEmpty(EntryCvc.Text))
            {
                bool valid = int.TryParse(EntryCvc.Text, out int value);
                App.ShopCart.CardCvc = valid ? EntryCvc.Text : String.Empty;
            }

            EntryCvc.Text = ObfuscateCVC(App.ShopCart.CardCvc);
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Only the first appearance with no stored number focuses the card field, which clears
            // it for typing.
            if (!Inited && String.IsNullOrEmpty(App.ShopCart.CardNumber))
            {
                Inited = true;
                EntryCard.Focus();
            }
        }

        private async void BtnBuy_Clicked(object sender, EventArgs args)
        {
            // Assigned only inside the first try; its catch returns, so every later use sees a
            // value.
            JsonIntentResult stripeIntent;

            //Validate data
            if (String.IsNullOrEmpty(App.ShopCart.CardNumber))
            {
                // Fields are checked in on-screen order, and the first empty one receives focus.
                await DisplayAlert(Texts.Common_DlgTitleError, String.Format(Texts.Common_ErrorEmptyField, Texts.CreditCard_Number), Texts.Common_OK);
                EntryCard.Focus();
                return;
            }

            if (String.IsNullOrEmpty(App.ShopCart.CardValidity))
            {
                await DisplayAlert(Texts.Common_DlgTitleError, String.Format(Texts.Common_ErrorEmptyField, Texts.CreditCard_Validity), Texts.Common_OK);
                EntryValidity.Focus();
                return;
            }

            if (String.IsNullOrEmpty(App.ShopCart.CardCvc))
            {
                await DisplayAlert(Texts.Common_DlgTitleError, String.Format(Texts.Common_ErrorEmptyField, Texts.CreditCard_CVC), Texts.Common_OK);
                EntryCvc.Focus();
                return;
            }

            //Save data
            if (viewModel.RememberMe)
            {
                // Number and validity are encrypted with the cart key before storing; the CVC is
                // not written here.
                await SecureStorage.SetAsync("CardNumber", Crypto.Encrypt(App.ShopCart.CardNumber, App.ShopCart.CryptoKey));
                await SecureStorage.SetAsync("CardValidity", Crypto.Encrypt(App.ShopCart.CardValidity, App.ShopCart.CryptoKey));
                await SecureStorage.SetAsync("CardRemember", "true");
            }
            else
            {
                // Unchecking RememberMe deletes all three remembered keys when buying.
                SecureStorage.Remove("CardNumber");
                SecureStorage.Remove("CardValidity");
                SecureStorage.Remove("CardRemember");
            }

            // This loading dialog stays up across both requests and is hidden on each exit path.
            UserDialogs.Instance.ShowLoading(Texts.CreditCard_Processing);

            //Create order and intent
            var content = JsonConvert.SerializeObject(new
            {
                Customer = App.ShopCart.Customer,
                DeliveryAddress = App.ShopCart.DeliveryAddress,
                DeliveryDate = App.ShopCart.DeliveryDate.ToString("yyyy-MM-dd"),
                DeliveryToBill = App.ShopCart.DeliveryToBillAddress,
                WineSelected = App.ShopCart.SelectedWine == null? 0 : App.ShopCart.SelectedWine.Id,
                WineSelectedQuantity = App.ShopCart.SelectedWineQuantity,
                CigarSelected = App.ShopCart.SelectedCigar == null? 0: App.ShopCart.SelectedCigar.Id,
                CigarSelectedQuantity = App.ShopCart.SelectedCigar == null ? 0: App.ShopCart.SelectedCigarQuantity,
                Message = App.ShopCart.SelectedMessage.Id == 0 ? "" : App.ShopCart.SelectedMessage.Id < 99 ? App.ShopCart.SelectedMessage.Message : App.ShopCart.CustomMessage,
                TotalPrice = App.ShopCart.TotalPrice
            });

            // In the serialized order, a message Id of 0 sends an empty string, Ids below 99 send
            // the preset message text, and any other Id sends the custom text; a missing wine or
            // cigar is sent as Id 0.
            try
            {
                var contentString = new StringContent(content, Encoding.UTF8, "application/json");
                var response = await App.ShopCart.HttpClient.PostAsync(Constants.ApiUri + "/GetIntent", contentString);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    stripeIntent = JsonConvert.DeserializeObject<JsonIntentResult>(json);
                    // A non-success HTTP status, Success false, or any exception in the request or
                    // parsing all reach the same catch and the same intent error.
                    if (!stripeIntent.Success)
                        throw new Exception();
                }
                else
                    throw new Exception();
            } 
            catch
            {
                UserDialogs.Instance.HideLoading();
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCardPage_ErrorIntent, Texts.Common_OK);
                return;
            }

            //Confirm intent
            try
            {
                //Set up Stripe
                StripeClient stripeClient = new StripeClient(Constants.StripeApiKey, apiBase: Constants.StripeApiBase);
                // A payment method is created from the raw card data, then used to confirm the
                // intent created by the API.
                PaymentMethodService methodService = new PaymentMethodService(stripeClient);
                PaymentMethodCreateOptions stripeMethodOptions = new PaymentMethodCreateOptions()
                {
                    Card = new PaymentMethodCardOptions()
                    {
                        Number = App.ShopCart.CardNumber,
                        Cvc = App.ShopCart.CardCvc,
                        ExpMonth = App.ShopCart.CardValidityMonth,
                        ExpYear = App.ShopCart.CardValidityYear,
                    },
                    Type = "card",
                };

                //Get PaymendMethod
                PaymentMethod stripeMethod = await methodService.CreateAsync(stripeMethodOptions);

                //Confirm intent
                PaymentIntentService intentService = new PaymentIntentService(stripeClient);
                // The client secret and intent id come from the API response; ReturnUrl is where
                // Stripe sends the browser after 3D Secure.
                PaymentIntentConfirmOptions confirmOptions = new PaymentIntentConfirmOptions()
                {
                    ClientSecret = stripeIntent.ClientSecret,
                    PaymentMethod = stripeMethod.Id,
                    ReturnUrl = Constants.ApiUri + "/StripeResult"
                };
                // A null NextAction means the payment needs no further step, and the order is
                // finalized straight away.
                var confirmResult = await intentService.ConfirmAsync(stripeIntent.IntentId, confirmOptions); 

                //Next action ?
                if (confirmResult.NextAction != null)
                {
                    // For a redirect, this method ends once the modal is pushed; finishing the
                    // order moves into the Navigating handler.
                    if (confirmResult.NextAction.Type == "redirect_to_url")
                    {
                        //Use Stripe 3DSecure
                        //We must display a page (modal)
                        try
                        {
                            WebView nextPage = new WebView { Source = new UrlWebViewSource { Url = confirmResult.NextAction.RedirectToUrl.Url } };                                
                            nextPage.Navigating += async (s, e) => {
                                if (e.Url.ToLower().Equals("failed://"))
                                {
                                    await DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_Error3DSecure, Texts.Common_OK);
                                    await Navigation.PopModalAsync();
                                }
                                else if (e.Url.ToLower().Equals("success://"))
                                {
                                    // The modal is closed before the loading dialog reappears and
                                    // the order status is updated.
                                    await Navigation.PopModalAsync();
                                    UserDialogs.Instance.ShowLoading(Texts.CreditCard_Processing);
                                    await FinalizeOrder(stripeIntent.OrderId);                                        
                                }
                            };
                            
                            // The loading dialog is hidden before the modal is shown, so the bank
                            // page can be used.
                            UserDialogs.Instance.HideLoading();
                            await Navigation.PushModalAsync(new NavigationSheet(new ContentPage { Title = "3D Secure", Content = nextPage}));
                        }
                        catch
                        {
                            UserDialogs.Instance.HideLoading();
                            await Application.Current.MainPage.DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorUnexpected, Texts.Common_OK);
                            await Navigation.PopModalAsync();
                            return;
                        }
                    }
                    else if (confirmResult.NextAction.Type == "use_stripe_sdk")
                    {
                        // This action type needs the native Stripe SDK, which this page does not
                        // handle, so the purchase stops with an error.
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorSecurityUnsupported, Texts.Common_OK);
                        return;
                    }
                }
                else
                {
                    //Finalize order right now
                    await FinalizeOrder(stripeIntent.OrderId);
                }
            }
            catch
            {
                // Failures from Stripe, such as a declined card during payment method creation or
                // confirmation, end up here.
                UserDialogs.Instance.HideLoading();
                await Application.Current.MainPage.DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorUnexpected, Texts.Common_OK);
            }

        }

        /// <summary>
        /// Sends status 2 for the order and checks Success in the JSON reply the same way as the
        /// intent request. The cart is cleared only after the server accepts the update, then the
        /// success page is pushed. On any failure it hides the loading dialog, shows a status error
        /// and returns false, leaving the cart intact.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> FinalizeOrder(int OrderId)
        {

            try
            {
                //Update the state
                var content = JsonConvert.SerializeObject(new { OrderId = OrderId, Status = 2});
                var contentString = new StringContent(content, Encoding.UTF8, "application/json");
                var response = await App.ShopCart.HttpClient.PostAsync(Constants.ApiUri + "/OrderStatus", contentString);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<JsonResult>(json);
                    if (!result.Success)
                        throw new Exception();
                }
                else
                    throw new Exception();

                //Clear shopping cart
                App.ShopCart.Clear();

                //Navigate to success page
                UserDialogs.Instance.HideLoading(); 
                await Navigation.PushAsync(new SuccessPage());
                return true;
            }
            catch
            {
                UserDialogs.Instance.HideLoading();
                await Application.Current.MainPage.DisplayAlert(Texts.Common_DlgTitleError, Texts.CreditCard_ErrorStatus, Texts.Common_OK); 
                return false;
            }

        }

    }
}
