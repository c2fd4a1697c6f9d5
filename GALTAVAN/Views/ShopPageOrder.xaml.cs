/*
 * Shows the shop order page, with the cart contents, delivery details and either login or buy
 * controls, all read from the shared App.ShopCart. The constructor copies the selected wine and
 * cigar into the view model and collapses the cart rows that have no item. UpdateViewModel
 * refreshes the prices, the delivery date, the calendar range with weekends blacked out, and the
 * delivery address when a customer is set. It runs at construction, on each appearance and after a
 * successful login.
 */
using System;
using System.Collections.Generic;
using Stripe;
using Syncfusion.SfCalendar.XForms;
using Syncfusion.XForms.Expander;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinFastEntry.Behaviors;
using GALTAVAN.Controls;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPageOrder : BasePage
    {
        ShopPageOrderViewModel viewModel = null;

        public ShopPageOrder()
        {
            InitializeComponent();
            // The cast reads the BindingContext present after InitializeComponent, so it must
            // follow that call.
            viewModel = (ShopPageOrderViewModel) this.BindingContext;

            viewModel.ShowLogin = App.ShopCart.Customer == null;
            viewModel.ShowBuy = App.ShopCart.Customer != null;

            if (App.ShopCart.SelectedWine != null)
            {
                // HasWine is true only for a positive quantity, so a wine selected with quantity 0
                // still fills the fields but its row is hidden below.
                viewModel.HasWine = App.ShopCart.SelectedWineQuantity > 0;
                viewModel.WineQ = App.ShopCart.SelectedWineQuantity;
                viewModel.WineUnitPrice = App.ShopCart.SelectedWineUnitPrice;
                viewModel.WinePrice = App.ShopCart.SelectedWinePrice;
                viewModel.WineName = App.ShopCart.SelectedWine.Title;
            }
            if (App.ShopCart.SelectedCigar != null)
            {
                viewModel.HasCigar = App.ShopCart.SelectedCigarQuantity > 0;
                viewModel.CigarQ = App.ShopCart.SelectedCigarQuantity;
                viewModel.CigarUnitPrice = App.ShopCart.SelectedCigarUnitPrice;
                viewModel.CigarPrice = App.ShopCart.SelectedCigarPrice;
                viewModel.CigarName = App.ShopCart.SelectedCigar.Title;
            }

            // Row 0 holds the wine and row 1 the cigar, and a height of 0 collapses an empty row.
            if(!viewModel.HasWine) CartGrid.RowDefinitions[0].Height = 0;
            if(!viewModel.HasCigar) CartGrid.RowDefinitions[1].Height = 0;

            UpdateViewModel();

        }

        public void UpdateViewModel()
        {
            viewModel.TotalPrice = App.ShopCart.TotalPrice;
            viewModel.DeliveryPrice = App.ShopCart.DeliveryPrice;
            viewModel.DeliveryDate = App.ShopCart.DeliveryDate;

            deliveryCalendar.SelectedDate = App.ShopCart.DeliveryDate;
            deliveryCalendar.MinDate = App.ShopCart.MinDate;
            deliveryCalendar.MaxDate = App.ShopCart.MaxDate;

            deliveryCalendar.BlackoutDatesViewMode = BlackoutDatesViewMode.Stripes;
            List<DateTime> blackoutDates = new List<DateTime>();
            // Both ends are inclusive. For example, MinDate on a Friday and MaxDate on the
            // following Monday black out that Saturday and Sunday only.
            for (var day = deliveryCalendar.MinDate; day <= deliveryCalendar.MaxDate; day = day.AddDays(1))
            {
                if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                {
                    blackoutDates.Add(day);
                }
            }
            deliveryCalendar.BlackoutDates = blackoutDates;

            // DeliveryAddress is dereferenced without a null check, so it must be set whenever
            // Customer is.
            if (App.ShopCart.Customer != null)
            {
                viewModel.DeliveryFullname = App.ShopCart.DeliveryAddress.adr_fullname;
                viewModel.DeliveryAddress = App.ShopCart.DeliveryAddress.adr_address;
                viewModel.DeliveryCity = App.ShopCart.DeliveryAddress.adr_fullcity;
                viewModel.DeliveryCountry = App.ShopCart.DeliveryAddress.adr_country;
                viewModel.DeliveryPhone = App.ShopCart.DeliveryAddress.adr_phone;
            }
        }

        protected override void OnAppearing()
        {
            // Refreshing here picks up cart changes made on pages pushed from this one, such as
            // the address page.
            UpdateViewModel();
            base.OnAppearing();
        }

        async void BtnRegister_Clicked(object sender, System.EventArgs e)
        {
            RegisterPage registerPage = new RegisterPage();
            // The handler only swaps login for buy. The address fields fill the next time
            // UpdateViewModel runs.
            registerPage.OnConfirmed += delegate {
                viewModel.ShowLogin = false;
                viewModel.ShowBuy = true;
            };
            await this.Navigation.PushModalAsync(new NavigationSheet(registerPage));
        }

        async void BtnLogin_Clicked(object sender, System.EventArgs e)
        {
            // The checks run in order and stop at the first failure, so the email format is
            // checked only for a non-empty username.
            if (await ValidateRequiredField(EntryUsername, GALTAVAN.Resources.Texts.ShopPageOrder_EntryUsername) == false)
            {
                return;
            }
            if (await ValidateEmailField(EntryUsername, GALTAVAN.Resources.Texts.ShopPageOrder_EntryUsername) == false)
            {
                return;
            }
            if (await ValidateRequiredField(EntryPassword, GALTAVAN.Resources.Texts.ShopPageOrder_EntryPassword) == false)
            {
                return;
            }

            // The credentials come from the view model, so they depend on the entries' bindings.
            if (await DoLogin(viewModel.LoginUsername, viewModel.LoginPassword))
            {
                UpdateViewModel();
                viewModel.ShowLogin = false;
                viewModel.ShowBuy = true;
            }
        }

        void deliveryCalendar_SelectionChanged(System.Object sender, Syncfusion.SfCalendar.XForms.SelectionChangedEventArgs e)
        {
            // DateAdded can be empty when a date is only deselected. In that case nothing changes,
            // and otherwise only the first added date is kept and the calendar collapses.
            if (e.DateAdded.Count > 0)
            {
                viewModel.DeliveryDate = e.DateAdded[0];
                App.ShopCart.DeliveryDate = viewModel.DeliveryDate;
                calendarExpander.IsExpanded = false;
            }
        }

        async void BtnAddress_Clicked(object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new AddressPage(this, true));
        }

        async void BtnBuy_Clicked(object sender, System.EventArgs e)
        {
            // CreditCardPage takes no arguments, so the chosen date reaches later steps only
            // through App.ShopCart.
            App.ShopCart.DeliveryDate = viewModel.DeliveryDate;
            await this.Navigation.PushAsync(new CreditCardPage());
        }
    }
}
