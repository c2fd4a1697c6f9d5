/*
 * Adds nothing to BaseViewModel; the constructor is empty and holds no state.
 */
using Xamarin.Forms.Xaml;

namespace GALTAVAN.ViewModels
{
    public class SuccessPageViewModel : BaseViewModel
    {
        public SuccessPageViewModel()
        {
        }
    }
}
