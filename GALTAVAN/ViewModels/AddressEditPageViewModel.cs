/*
 * Keeps the editable parts of one address entry as bindable properties for an edit page. Every
 * member except Id stores into its own private field through the base class's SetProperty.
 */
using System.Collections.Generic;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
	public class AddressEditPageViewModel : BaseViewModel
	{
        /// <summary>
        /// Plain auto-property. Setting Id bypasses SetProperty, unlike every other member here.
        /// </summary>
        public int Id { get; set; }

        private string firstname;
        public string Firstname { get => firstname; set => SetProperty(ref firstname, value); }

        private string name;
        public string Name { get => name; set => SetProperty(ref name, value); }

        private string address;
        public string Address { get => address; set => SetProperty(ref address, value); }

        private string npa;
        public string Npa { get => npa; set => SetProperty(ref npa, value); }

        private string city;
        public string City { get => city; set => SetProperty(ref city, value); }

        private string countrycode;
        public string CountryCode { get => countrycode; set => SetProperty(ref countrycode, value); }

        /// <summary>
        /// Countries is a separate list, and nothing here ties CountryCode to one of its entries.
        /// </summary>
        private List<Country> countries;
        public List<Country> Countries { get => countries; set => SetProperty(ref countries, value); }

        private string phone;
        public string Phone { get => phone; set => SetProperty(ref phone, value); }

	}
}
