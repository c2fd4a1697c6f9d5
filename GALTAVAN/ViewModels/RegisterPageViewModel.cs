/*
 * Bundles every value a registration form collects: login credentials, a full address, a phone
 * number, a country list and an acceptance flag. Each public property wraps one of the private
 * fields declared together below and assigns it through SetProperty.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
	public class RegisterPageViewModel : BaseViewModel
	{
        private string email, password, confirm, firstname, name, address, npa, city, countrycode, phone;
        private List<Country> countries;
        private bool accepted;

        public string Email { get => email; set => SetProperty(ref email, value); }
        public string Password { get => password; set => SetProperty(ref password, value); }
        /// <summary>
        /// Confirm is stored apart from Password, and this class never compares the two.
        /// </summary>
        public string Confirm { get => confirm; set => SetProperty(ref confirm, value); }
        public string Firstname { get => firstname; set => SetProperty(ref firstname, value); }
        public string Name { get => name; set => SetProperty(ref name, value); }
        public string Address { get => address; set => SetProperty(ref address, value); }
        public string Npa { get => npa; set => SetProperty(ref npa, value); }
        public string City { get => city; set => SetProperty(ref city, value); }
        public string CountryCode { get => countrycode; set => SetProperty(ref countrycode, value); }
        public string Phone { get => phone; set => SetProperty(ref phone, value); }
        public List<Country> Countries { get => countries; set => SetProperty(ref countries, value); }
        /// <summary>
        /// Accepted defaults to false and is only a stored flag; nothing here checks it.
        /// </summary>
        public bool Accepted { get => accepted; set => SetProperty(ref accepted, value); }


    }
}
