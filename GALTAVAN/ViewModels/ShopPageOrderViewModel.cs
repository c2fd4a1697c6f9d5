/*
 * Carries the state of the order summary page: which panel is shown, the login input, and one wine
 * line and one cigar line, each with quantity, unit price, line price and name. It also holds the
 * delivery cost, the total and the delivery details. Every property sets its private field through
 * SetProperty. No price is computed here; the line prices and TotalPrice hold only what callers
 * assign, so whoever changes a quantity or unit price must update them together.
 */
using System;
using Xamarin.Forms;

namespace GALTAVAN.ViewModels
{
	public class ShopPageOrderViewModel : BaseViewModel
	{
		/// <summary>
		/// ShowLogin and ShowBuy are independent flags. Nothing here keeps them exclusive, so both
		/// can be true or both false at once.
		/// </summary>
		private bool showLogin, showBuy;
		public bool ShowLogin { get => showLogin; set => SetProperty(ref showLogin, value); }
        public bool ShowBuy { get => showBuy; set => SetProperty(ref showBuy, value); }

		private string loginUsername, loginPassword;
		public string LoginUsername { get => loginUsername; set => SetProperty(ref loginUsername, value); }
        public string LoginPassword { get => loginPassword; set => SetProperty(ref loginPassword, value); }

        /// <summary>
        /// HasWine is stored separately from WineQ, so a quantity of zero does not clear it here.
        /// </summary>
        private bool hasWine;
        public bool HasWine { get => hasWine; set => SetProperty(ref hasWine, value); }
        private int wineQ;
        public int WineQ { get => wineQ; set => SetProperty(ref wineQ, value); }
        private float winePrice;
        public float WinePrice { get => winePrice; set => SetProperty(ref winePrice, value); }
        private float wineUnitPrice;
        public float WineUnitPrice { get => wineUnitPrice; set => SetProperty(ref wineUnitPrice, value); }
        /// <summary>
        /// The names start as string.Empty rather than null, unlike the delivery strings below,
        /// which stay null until assigned.
        /// </summary>
        private string wineName = string.Empty;
        public string WineName { get => wineName; set => SetProperty(ref wineName, value); }

        private bool hasCigar;
        public bool HasCigar { get => hasCigar; set => SetProperty(ref hasCigar, value); }
        private int cigarQ;
        public int CigarQ { get => cigarQ; set => SetProperty(ref cigarQ, value); }
        private float cigarPrice;
        public float CigarPrice { get => cigarPrice; set => SetProperty(ref cigarPrice, value); }
        private float cigarUnitPrice;
        public float CigarUnitPrice { get => cigarUnitPrice; set => SetProperty(ref cigarUnitPrice, value); }
        private string cigarName = string.Empty;
        public string CigarName { get => cigarName; set => SetProperty(ref cigarName, value); }

        private float deliveryPrice;
        public float DeliveryPrice { get => deliveryPrice; set => SetProperty(ref deliveryPrice, value); }

        private float totalPrice;
        public float TotalPrice { get => totalPrice; set => SetProperty(ref totalPrice, value); }

        /// <summary>
        /// Holds default(DateTime) until set, since it has no initialiser.
        /// </summary>
        private DateTime deliveryDate;
        public DateTime DeliveryDate { get => deliveryDate; set => SetProperty(ref deliveryDate, value); }
        private string deliveryFullname;
        public string DeliveryFullname { get => deliveryFullname; set => SetProperty(ref deliveryFullname, value); }
        private string deliveryAddress;
        public string DeliveryAddress { get => deliveryAddress; set => SetProperty(ref deliveryAddress, value); }
        private string deliveryCity;
        public string DeliveryCity { get => deliveryCity; set => SetProperty(ref deliveryCity, value); }
        private string deliveryCountry;
        public string DeliveryCountry { get => deliveryCountry; set => SetProperty(ref deliveryCountry, value); }
        private string deliveryPhone;
        public string DeliveryPhone { get => deliveryPhone; set => SetProperty(ref deliveryPhone, value); }

	}


}
