/*
 * Exposes an observable collection of orders that starts empty, not null, and can be replaced as a
 * whole through SetProperty.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
	public class OrdersPageViewModel : BaseViewModel
	{
        private ObservableCollection<Order> orders = new ObservableCollection<Order>();
        public ObservableCollection<Order> Orders { get => orders; set => SetProperty(ref orders, value); }

    }
}
