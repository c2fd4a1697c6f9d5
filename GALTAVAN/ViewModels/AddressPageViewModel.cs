/*
 * Exposes an observable list of address book entries that starts empty, not null. It also has a
 * title flag whose inverse, HideTitle, is computed on every read.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
	public class AddressPageViewModel : BaseViewModel
	{
        private ObservableCollection<AddressBook> addresses = new ObservableCollection<AddressBook>();
        public ObservableCollection<AddressBook> Addresses { get => addresses; set => SetProperty(ref addresses, value); }

        public bool ShowTitle { get; set; }
        public bool HideTitle { get => !ShowTitle; }

    }
}
