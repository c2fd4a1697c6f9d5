/*
 * Code-behind for the sales conditions page; all of its content comes from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GALTAVAN.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConditionsPage : ContentPage
    {
        public ConditionsPage()
        {
            InitializeComponent();
        }
    }
}
