/*
 * Provides shared form validation and login for pages that derive from this ContentPage. Each
 * validator checks one SimpleEntry. On failure it shows a localized alert naming the field,
 * focuses that entry again and returns false, so callers can await the validators in turn and stop
 * at the first bad field. DoLogin posts the credentials as JSON to the Login endpoint through
 * App.ShopCart's HttpClient. On success it stores the session cookie and the returned customer on
 * App.ShopCart.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using GALTAVAN.Controls;
using GALTAVAN.Models;

namespace GALTAVAN.Views
{
    public class BasePage : ContentPage
    {
        public BasePage()
        {
        }

        /// <summary>
        /// Only null or empty text fails; whitespace-only text passes, because the text is not
        /// trimmed here.
        /// </summary>
        public async Task<bool> ValidateRequiredField(SimpleEntry destEntry, string destName)
        {
            if (string.IsNullOrEmpty(destEntry.Text))
            {
                await DisplayAlert(Resources.Texts.Common_DlgTitleError, string.Format(Resources.Texts.Common_ErrorEmptyField, destName), Resources.Texts.Common_OK);
                destEntry.FocusEntry(true);
                return false;
            }
            return true;
        }

        public async Task<bool> ValidateEmailField(SimpleEntry destEntry, string destName)
        {
            string emailToValidate = destEntry.Text?.Trim();
            
            if (!string.IsNullOrEmpty(emailToValidate))
            {
                bool hasWhitespace = emailToValidate.Contains(" ");

                int lastIndexOfAt = emailToValidate.LastIndexOf('@');
                if (lastIndexOfAt > 0 && !hasWhitespace)
                {
                    string domain = emailToValidate.Substring(lastIndexOfAt + 1);
                    int lastIndexOfDot = domain.LastIndexOf('.');

                    // A piece from the final dot longer than one means at least one character
                    // follows that dot.
                    if (lastIndexOfDot > 0 && domain.Substring(lastIndexOfDot).Length > 1)
                        return true;
                }
            }

            await DisplayAlert(Resources.Texts.Common_DlgTitleError, string.Format(Resources.Texts.Common_ErrorInvalidEmail, destName), Resources.Texts.Common_OK);
            destEntry.FocusEntry(true);
            return false;
        }

        public async Task<bool> ValidatePhoneField(SimpleEntry destEntry, string destName)
        {
            if (!string.IsNullOrEmpty(destEntry.Text))
            {
                // Spaces are removed and one leading '+' is dropped, so "+44 20" becomes "4420". A
                // lone "+" leaves an empty string, which TryParse rejects.
                string phoneToValidate = destEntry.Text.Replace(" ", "");
                if (phoneToValidate.Length > 0 && phoneToValidate[0] == '+')
                {
                    phoneToValidate = phoneToValidate.Substring(1);
                }
                // The parsed value is unused; the parse only confirms that the rest is an integer
                // that fits in a long.
                if (long.TryParse(phoneToValidate, out long phoneValue))
                {
                    return true;
                }
            }

            await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.Common_InvalidPhone, Resources.Texts.Common_OK);
            destEntry.FocusEntry(true);
            return false;
        }

        public async Task<bool> DoLogin(string username, string password)
        {
            try
            {
                // The loading indicator is hidden once the POST returns. The catch also hides it,
                // so a failed request does not leave it on screen.
                UserDialogs.Instance.ShowLoading(Resources.Texts.Common_Connecting);

                var jsonRequestAccount = JsonConvert.SerializeObject(
                    new
                    {
                        Username = username,
                        Password = password,
                        IsShopCart = true
                    }
                );

                var content = new StringContent(jsonRequestAccount, Encoding.UTF8, "application/json");
                var responseAccount = await App.ShopCart.HttpClient.PostAsync(Constants.ApiUri + "/Login", content);

                UserDialogs.Instance.HideLoading();

                if (responseAccount.IsSuccessStatusCode)
                {
                    var resContent = await responseAccount.Content.ReadAsStringAsync();
                    var resObject = JsonConvert.DeserializeObject<AccountResult>(resContent);
                    // ErrorCode 2 shows the locked-account message and 4 the failed-login message;
                    // any other code shows the generic server error.
                    if (!resObject.Success)
                    {
                        // invalid account
                        if (resObject.ErrorCode == 2)
                        {
                            await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.ShopPageOrder_ErrorLocked, Resources.Texts.Common_OK);
                        }
                        else if (resObject.ErrorCode == 4)
                        {
                            await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.ShopPageOrder_ErrorLogin, Resources.Texts.Common_OK);
                        }
                        else
                        {
                            await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.Common_ErrorServer, Resources.Texts.Common_OK);
                        }

                        return false;
                    }

                    // Save cookie in session
                    await App.ShopCart.SaveCookie();

                    App.ShopCart.Customer = resObject.Customer;
                    return true;
                }
                else
                {
                    // A non-success HTTP status shows this alert and then reaches the final return
                    // false.
                    await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.Common_ErrorServer, Resources.Texts.Common_OK);
                }
            }
            catch
            {
                UserDialogs.Instance.HideLoading();
                await DisplayAlert(Resources.Texts.Common_DlgTitleError, Resources.Texts.Common_ErrorServer, Resources.Texts.Common_OK);
            }

            return false;
        }
    }
}
