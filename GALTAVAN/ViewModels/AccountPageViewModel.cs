using System;
using System.Linq;
using GALTAVAN.Models;

namespace GALTAVAN.ViewModels
{
    public class AccountPageViewModel : BaseViewModel
    {

        private Customer customer;
        public Customer Customer
        {
            get { return customer; }
            set
            {
                SetProperty(ref customer, value);
                // Login state comes from the shop cart's customer, not from the assigned value, so
                // assigning a blank Customer still leaves IsLogged false.
                IsLogged = App.ShopCart.Customer != null;
                OnPropertyChanged(nameof(Fullname));
                OnPropertyChanged(nameof(FullCity));
                OnPropertyChanged(nameof(Country));
            }
        }

        /// <summary>
        /// A null Customer gives a single space, because C# concatenates null operands as empty
        /// strings.
        /// </summary>
        public string Fullname => Customer?.cus_firstname + " " + Customer?.cus_name;
        public string FullCity => Customer?.cus_npa + " " + Customer?.cus_city;
        public string Country
        {
            get
            {
                try
                {
                    // Single throws when no country or more than one country matches the code, and
                    // the catch turns that into an empty string; a null CountryList makes the
                    // whole expression null instead.
                    return App.ShopCart.CountryList?.Single(c => c.Code == Customer?.cus_countrycode).Name;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        private bool isLogged = App.ShopCart.Customer != null;
        public bool IsLogged
        {
            get { return isLogged; }
            set
            {
                SetProperty(ref isLogged, value);
                // NotLogged is computed from the field, so the change is raised here whenever
                // IsLogged is set.
                OnPropertyChanged(nameof(NotLogged));
            }
        }

        public bool NotLogged => !isLogged;

        private string loginUsername;
        public string LoginUsername
        {
            get { return loginUsername; }
            set { SetProperty(ref loginUsername, value); }
        }

        private string loginPassword;

        public string LoginPassword
        {
            get { return loginPassword; }
            set { SetProperty(ref loginPassword, value); }
        }

        public AccountPageViewModel()
        {
            Customer = App.ShopCart.Customer;
            // With no customer in the cart, an empty Customer is bound so the display properties
            // show blanks instead of failing.
            if (Customer == null)
            {
                Customer = new Customer();
            }
        }

    }
}
