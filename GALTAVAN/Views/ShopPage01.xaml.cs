/*
 * First shop page. On first appearance it restores the cart session through the shared ShopCart
 * and reports progress in a status label. If restoring fails, the label becomes tappable and
 * retries the load. The choice button moves on to the next shop page only when the cart is ready
 * and the user has confirmed being an adult. That confirmation is asked once and remembered on the
 * shared cart.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GALTAVAN.Resources;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPage01 : ContentPage
    {
        bool Inited = false;
        readonly TapGestureRecognizer retryGesture = new TapGestureRecognizer();

        public ShopPage01()
        {
            InitializeComponent();
            retryGesture.Tapped += LabelStatus_Tapped;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Without this flag, returning from a pushed page would run the load again.
            if (!Inited)
            {
                Inited = true;
                await Load();
            }
        }

        async Task Load()
        {
            // Removing the gesture first means repeated failures never stack gestures, and a
            // success leaves the label untappable.
            LabelStatus.GestureRecognizers.Remove(retryGesture);
            LabelStatus.Text = Texts.ShopPage01_Loading;
            if (await App.ShopCart.RestoreCookie())
            {
                LabelStatus.Text = Texts.ShopPage01_LoadingFinsihed;
            }
            else
            {
                LabelStatus.Text = Texts.ShopPage01_LoadingFailed;
                LabelStatus.GestureRecognizers.Add(retryGesture);
            }
        }

        async void LabelStatus_Tapped(object sender, EventArgs e)
        {
            await Load();
        }

        async void BtnChoice_Clicked(object sender, EventArgs e)
        {
            if (!App.ShopCart.Ready)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.ShopPag01_ErrorLoading, Texts.Common_OK);
                return;
            }
            if (!App.ShopCart.AdultChecked)
            {
                if (!await DisplayAlert(Texts.Common_DlgTitleConfirm, Texts.ShopPage01_ConfirmAdult, Texts.ShopPage01_ConfirmAdult, Texts.ShopPage01_NotReady))
                    return;
                App.ShopCart.AdultChecked = true;
            }
            await Navigation.PushAsync(new ShopPage02());
        }
    }
}
