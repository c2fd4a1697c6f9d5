/*
 * Starts the app by creating the shared cart and main page, then on start loads or stores the card
 * encryption key in secure storage and restores the saved card fields and remember flag into that
 * cart.
 */
using Stripe.Infrastructure;
using Syncfusion.Licensing;
using Xamarin.Forms;
using System;
using Xamarin.Essentials;
using GALTAVAN.Models;
using GALTAVAN.ExternalHelpers;
using GALTAVAN.Views;

using Xamarin.Forms.Xaml;

namespace GALTAVAN
{
    public partial class App : Application
    {
        /// <summary>
        /// Shared by the whole app; the constructor creates it before OnStart reads or fills it.
        /// </summary>
        public static ShopCart ShopCart { get; set; }

        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY_1");
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY_2");
            InitializeComponent();
            ShopCart = new ShopCart();
            MainPage = new MainPage();
        }

        protected override async void OnStart()
        {
            string key = await SecureStorage.GetAsync("CryptoKey");
            if (String.IsNullOrEmpty(key))
            {
                // The first run has no stored key, so the cart's current key is saved for later
                // runs.
                await SecureStorage.SetAsync("CryptoKey", ShopCart.CryptoKey);
                // card data kept before under another key can't be read with this one
                SecureStorage.Remove("CardNumber");
                SecureStorage.Remove("CardValidity");
            }
            else
                ShopCart.CryptoKey = key;
            ShopCart.SetCryptedNumber(await SecureStorage.GetAsync("CardNumber"));
            ShopCart.SetCryptedValidity(await SecureStorage.GetAsync("CardValidity"));
            string member = await SecureStorage.GetAsync("CardRemember");
            // Only the exact text "true" turns remembering on; a missing or any other value gives
            // false.
            ShopCart.CardRemember = !String.IsNullOrEmpty(member) && member == "true";
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        public static double GetDeviceWidth()
        {
            // Converts pixels to device-independent units, e.g. 1080 / 2.75 ≈ 392.7.
            return DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        }
    }
}
