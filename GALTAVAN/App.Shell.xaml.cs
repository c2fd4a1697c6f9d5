/*
 * Loads the XAML resources, registers the Syncfusion license, then sets the Shell as the root
 * page.
 */
using GALTAVAN.Services;
using GALTAVAN.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;
namespace GALTAVAN
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            // Registered before AppShell is created, so any Syncfusion controls it builds see the
            // license.
            SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");
            MainPage = new AppShell();
        }
    }
}
