/*
 * Lets the user pick a box message from a list, showing a custom-text field only when the chosen
 * message has Id 99. On confirm, it checks that a custom message has text, copies the selection
 * and text into App.ShopCart, and then opens ShopPageOrder.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GALTAVAN.Resources;
using GALTAVAN.ViewModels;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopPage04 : ContentPage
    {
        ShopPage04ViewModel viewModel = null;

        public ShopPage04()
        {
            InitializeComponent();

            // Runs after InitializeComponent, because the cast reads the BindingContext that the
            // XAML assigns.
            viewModel = (ShopPage04ViewModel)BindingContext;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        void ListViewMessages_SelectionChanged(object sender, Syncfusion.ListView.XForms.ItemSelectionChangedEventArgs e)
        {
            // AddedItems is empty when a selection is cleared, so return before indexing it.
            if (e.AddedItems.Count() == 0) return;
            if (((Models.BoxMessage)e.AddedItems[0]).Id == 99)
            {
                viewModel.ShowCustomMessage = true;
            }
            else
            {
                viewModel.ShowCustomMessage = false;
                // Clears the custom text so it is not carried into the cart after switching to a
                // predefined message.
                viewModel.CustomMessage = string.Empty;
            }
        }

        async void ConfirmBtn_Clicked(object sender, EventArgs e)
        {
            // Only message 99 needs text; any other message continues with an empty CustomMessage.
            if(viewModel.SelectedMessage.Id == 99 && viewModel.CustomMessage.Length == 0)
            {
                await DisplayAlert(Texts.Common_DlgTitleError, Texts.ShopPage04_ErrorCustomEmpty, Texts.Common_OK);
                return;
            }
            App.ShopCart.SelectedMessage = viewModel.SelectedMessage;
            App.ShopCart.CustomMessage = viewModel.CustomMessage;
            await Navigation.PushAsync(new ShopPageOrder());
        }
    }
}
