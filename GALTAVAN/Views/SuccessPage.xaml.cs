/*
 * Confirmation page code-behind; its back button pops the whole navigation stack to the root page
 * rather than one step.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : ContentPage
    {
        public SuccessPage()
        {
            InitializeComponent();
        }

        async void BtnBack_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }
    }
}
