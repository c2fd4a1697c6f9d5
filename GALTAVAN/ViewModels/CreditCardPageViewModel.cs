/*
 * Holds a single RememberMe flag, whose setter goes through the base class's SetProperty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GALTAVAN.ViewModels
{
    public class CreditCardPageViewModel : BaseViewModel
    {
        private bool rememberMe;
        public bool RememberMe { get => rememberMe; set => SetProperty(ref rememberMe, value); }
    }
}
