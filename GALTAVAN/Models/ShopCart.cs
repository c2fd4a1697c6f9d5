/*
 * Holds the state of one shop order: the wine and cigar catalogues, the chosen wine and cigar with
 * their quantities and prices, the delivery address, date and card message, and card details kept
 * encrypted in memory. The selection methods recompute DeliveryPrice and TotalPrice through
 * UpdateTotals whenever they change the selection. RestoreCookie rebuilds the HttpClient around a
 * stored authentication cookie and asks the server for the customer. On any failure it falls back
 * to LoadAnonymousClient, and then it loads the product and country lists. SaveCookie writes the
 * authentication cookie back to secure storage when its expiry changes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Essentials;
using GALTAVAN.Resources;

namespace GALTAVAN.Models
{
	public class ShopCart
	{
		// FACTORY
		public ShopCart() {
			this.ShopWines = new List<ShopItem> ();
			this.ShopCigars = new List<ShopItem>();
			this.CountryList = new List<Country> ();
			this.SelectedCountry = "CH";
			this.Messages = new List<BoxMessage>();
			// Clear looks up the message with Id 0 through Single, so exactly one entry with that
			// Id must stay in this list.
			Messages.Add(new BoxMessage() { Id = 0, Message = Texts.Common_CardMessageNone });
			Messages.Add(new BoxMessage() { Id = 1, Message = Texts.Common_CardMessageBirthday });
			Messages.Add(new BoxMessage() { Id = 2, Message = Texts.Common_CardMessageThanks });
			Messages.Add(new BoxMessage() { Id = 3, Message = Texts.Common_CardMessageCongrats });
			Messages.Add(new BoxMessage() { Id = 99, Message = Texts.Common_CardMessageCustom });
			// Clear runs last because it reads Messages and fills DeliveryAddress, which its field
			// initializer has already created.
			this.Clear();
		}

		// PROPRIETES

		public bool Ready { get; set; }

		public bool AdultChecked { get; set; }

		/// <summary>
		/// The client is built on a handler that uses Cookies; RestoreCookie and
		/// LoadAnonymousClient replace both together and dispose the old client first.
		/// </summary>
		public HttpClient HttpClient { get; set; }
		public CookieContainer Cookies { get; set; }
		/// <summary>
		/// Expiry of the authentication cookie last saved or restored; SaveCookie compares against
		/// it to skip rewriting an unchanged cookie.
		/// </summary>
		public DateTime? CookieExpires { get; set; }

		public List<ShopItem> ShopWines { get; set; }
		public List<ShopItem> ShopCigars { get; set; }
		public List<Country> CountryList { get; set; }
		public List<BoxMessage> Messages { get; set; }


		Customer customer;
		public bool DeliveryToBillAddress { get; set; }
		public int? DeliveryAddressId { get; set; }

		public Customer Customer
		{
			get { return this.customer; }
			set
			{
				this.customer = value;
				// Assigning any customer, null included, resets delivery to the billing address
				// and recomputes totals, so an address-book choice is dropped.
				this.SelectDelivery(true,null);
			}
		}

		public ShopItem SelectedWine { get; set; }
		public int SelectedWineQuantity { get; set; }
		public float SelectedWinePrice { get; set; }
		public float SelectedWineUnitPrice { get; set; }
		/// <summary>
		/// Delivery charge for the chosen quantity tier; UpdateTotals adds it only when the country
		/// is not CH.
		/// </summary>
		public float SelectedWineDelivery { get; set; }

		public ShopItem SelectedCigar { get; set; }
		public int SelectedCigarQuantity { get; set; }
		public float SelectedCigarPrice { get; set; }
		public float SelectedCigarUnitPrice { get; set; }

		public BoxMessage SelectedMessage { get; set; }

		/// <summary>
		/// SelectDelivery overwrites this one instance field by field rather than replacing it.
		/// </summary>
		public AddressBook DeliveryAddress { get; set; } = new AddressBook();
		public string SelectedCountry { get; set; } = "CH";

		public float DeliveryPrice { get; set; }
		public float TotalPrice { get; set; }

		DateTime deliveryDate;
		public DateTime DeliveryDate {
			get { return this.deliveryDate; }
			// Every assignment passes through ValidateDate, so a weekend date is stored as the
			// following Monday.
			set { this.deliveryDate = this.ValidateDate(value); }
		}

		DateTime minDate;
		public DateTime MinDate
		{
			get { return this.minDate; }
			set { this.minDate = this.ValidateDate(value); }
		}

		DateTime maxDate;
		public DateTime MaxDate
		{
			get { return this.maxDate; }
			set { this.maxDate = this.ValidateDate(value); }
		}

		public string CustomMessage { get; set; } = string.Empty;

		// the card data's key: this device's own, kept in its secure storage (App.OnStart)
		public string CryptoKey { get; set; } = Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32));

		string cardNumber;
		public string CardNumber
		{
			// Each read decrypts and each write encrypts with the current CryptoKey, so the field
			// holds only ciphertext.
			get { return Crypto.Decrypt(this.cardNumber,this.CryptoKey); }
			set { this.cardNumber = Crypto.Encrypt(value,this.CryptoKey); }

		}
		/// <summary>
		/// Stores an already encrypted value as is, skipping Encrypt; it must come from the same
		/// CryptoKey for CardNumber to read it back.
		/// </summary>
		public void SetCryptedNumber(string value)
		{
			this.cardNumber = value;
		}

		string cardValidity;
		public string CardValidity
		{
			get { return Crypto.Decrypt(this.cardValidity,this.CryptoKey); }
			set { this.cardValidity = Crypto.Encrypt(value,this.CryptoKey); }
		}
		/// <summary>
		/// Same as SetCryptedNumber, for the validity.
		/// </summary>
		public void SetCryptedValidity(string value)
		{
			this.cardValidity = value;
		}
		public long CardValidityMonth
		{
			get
			{
				// Expects the decrypted validity as five characters, month first: "07/27" gives 7.
				// Any other length, or non-digits in those two places, gives 0.
				string cv = this.CardValidity;
				if(string.IsNullOrEmpty(cv) || cv.Length != 5)
					return 0;
				long l;
				long.TryParse(cv.Substring(0, 2), out l);
				return l;
			}
		}
		public long CardValidityYear
		{
			get
			{
				// Reads the last two characters, so "07/27" gives 27, not 2027.
				string cv = this.CardValidity;
				if(string.IsNullOrEmpty(cv) || cv.Length != 5)
					return 0;
				long l;
				long.TryParse(cv.Substring(3, 2), out l);
				return l;
			}
		}



		string cardCvc;
		public string CardCvc
		{
			get { return Crypto.Decrypt(this.cardCvc,this.CryptoKey); }
			set { this.cardCvc = Crypto.Encrypt(value,this.CryptoKey); }

		}
		/// <summary>
		/// Same as SetCryptedNumber, for the CVC.
		/// </summary>
		public void SetCryptedCvc(string value)
		{
			this.cardCvc = value;
		}


		public bool CardRemember { get; set; }

		// /PROPRIETES

		private DateTime ValidateDate(DateTime theDate)
		{
			// Moves forward a day at a time: Saturday goes to Sunday then Monday, and Sunday goes
			// to Monday. Weekdays and the time of day are kept.
			while(theDate.DayOfWeek == DayOfWeek.Saturday || theDate.DayOfWeek == DayOfWeek.Sunday)
			{
				theDate = theDate.AddDays(1);
			}
			return theDate;
		}

		public void SelectWine(ShopItem selectedWine, int quantity)
		{
			// An item of the other type is ignored, with no state change and no total update; null
			// clears the wine selection.
			if(selectedWine != null && selectedWine.Type != ShopItem.TYPE_WINE)
			{
				return;
			}
			this.SelectedWine = selectedWine;
			if(selectedWine == null)
			{
				this.SelectedWineQuantity = 0;
				this.SelectedWineUnitPrice = 0;
				this.SelectedWinePrice = 0;
				this.SelectedWineDelivery = 0;
			}
			else {
				this.SelectedWineQuantity = quantity;
				// Quantity 1 uses the first tier and any other quantity the second: quantity 3
				// with Price2 12.5 gives unit 12.5 and price 37.5.
				this.SelectedWineUnitPrice = quantity == 1 ? SelectedWine.Price1 : SelectedWine.Price2;
				this.SelectedWinePrice = quantity * this.SelectedWineUnitPrice;
				// The delivery charge is taken per tier, not multiplied by quantity.
				this.SelectedWineDelivery = quantity == 1 ? SelectedWine.Delivery1 : SelectedWine.Delivery2;
			}

			this.UpdateTotals();
		}

		public void SelectCigar(ShopItem selectedCigar, int quantity)
		{
			// Same rules as SelectWine, except that cigars carry no delivery charge.
			if(selectedCigar != null && selectedCigar.Type != ShopItem.TYPE_CIGAR)
			{
				return;
			}
			this.SelectedCigar = selectedCigar;
			if(selectedCigar == null)
			{
				this.SelectedCigarQuantity = 0;
				this.SelectedCigarUnitPrice = 0;
				this.SelectedCigarPrice = 0;
			}
			else {
				this.SelectedCigarQuantity = quantity;
				this.SelectedCigarUnitPrice = quantity == 1 ? SelectedCigar.Price1 : SelectedCigar.Price2;
				this.SelectedCigarPrice = quantity * this.SelectedCigarUnitPrice;
			}
			this.UpdateTotals();
		}

		public void SelectDelivery(bool ToBilling, AddressBook abook)
		{
			// The address comes from the current customer, or is blank with country CH when there
			// is none; abook is not read.
			if(ToBilling)
			{
				this.DeliveryToBillAddress = true;
				this.DeliveryAddressId = null;
				if(this.customer != null)
				{
					this.DeliveryAddress.adr_firstname = customer.cus_firstname;
					this.DeliveryAddress.adr_name = customer.cus_name;
					this.DeliveryAddress.adr_address = customer.cus_address;
					this.DeliveryAddress.adr_npa = customer.cus_npa;
					this.DeliveryAddress.adr_city = customer.cus_city;
					this.DeliveryAddress.adr_countrycode = customer.cus_countrycode;
					this.DeliveryAddress.adr_phone = customer.cus_phone;
					this.SelectedCountry = customer.cus_countrycode;
				}
				else 
				{
					this.DeliveryAddress.adr_firstname = string.Empty;
					this.DeliveryAddress.adr_name = string.Empty;
					this.DeliveryAddress.adr_address = string.Empty;
					this.DeliveryAddress.adr_npa = string.Empty;
					this.DeliveryAddress.adr_city = string.Empty;
					this.DeliveryAddress.adr_countrycode = "CH";
					this.DeliveryAddress.adr_phone = string.Empty;
					this.SelectedCountry = "CH";
				}
			}
			else
			{
				this.DeliveryToBillAddress = false;
				// abook must be non-null on this path; its id is kept here, while billing delivery
				// leaves DeliveryAddressId null.
				this.DeliveryAddressId = abook.adr_id;
				this.DeliveryAddress.adr_firstname = abook.adr_firstname;
				this.DeliveryAddress.adr_name = abook.adr_name;
				this.DeliveryAddress.adr_address = abook.adr_address;
				this.DeliveryAddress.adr_npa = abook.adr_npa;
				this.DeliveryAddress.adr_city = abook.adr_city;
				this.DeliveryAddress.adr_countrycode = abook.adr_countrycode;
				this.DeliveryAddress.adr_phone = abook.adr_phone;
				// SelectedCountry follows the delivery country, which decides whether UpdateTotals
				// charges delivery.
				this.SelectedCountry = abook.adr_countrycode;
			}
			this.UpdateTotals();
		}

		public void UpdateTotals() {
			// Delivery is free only when SelectedCountry is exactly "CH". For example, wine 60,
			// cigar 20 and wine delivery 15 give 95 to FR and 80 to CH.
			this.DeliveryPrice = SelectedCountry == "CH" ? 0 : this.SelectedWineDelivery;
			this.TotalPrice = this.SelectedWinePrice + this.SelectedCigarPrice + this.DeliveryPrice;
		}

		public async Task<bool> SaveCookie()
		{
			// Only the cookie named .AspNet.ApplicationCookie is stored. An exception on one
			// cookie moves the loop to the next, and the method returns false if none matches.
			foreach (Cookie cookie in App.ShopCart.Cookies.GetCookies(new System.Uri(Constants.ServerUri ?? "")))
			{
				try {
					if(cookie.Name == ".AspNet.ApplicationCookie") {
						string sCookie = JsonConvert.SerializeObject(cookie);
						// An unchanged expiry means this cookie is already stored, so the write is
						// skipped.
						if(this.CookieExpires != null && cookie.Expires == this.CookieExpires)
						    return true;

						this.CookieExpires = cookie.Expires;
						await SecureStorage.SetAsync("cookie", sCookie);
						return true;
					}
				} catch (Exception) {
				}
			}
			return false;
		}
		public async Task<bool> RestoreCookie()
		{
			// A missing, unreadable or expired stored cookie, a redirect, or an unsuccessful reply
			// all land in the catch and switch to an anonymous client.
			try {
				var sCookie = await SecureStorage.GetAsync("cookie");
				if(string.IsNullOrEmpty(sCookie)) 
					throw new Exception();
				Cookie cookie = JsonConvert.DeserializeObject<Cookie>(sCookie);
				if(cookie == null)
					throw new Exception();

				if(cookie.Expires < DateTime.Now)
					throw new Exception();
				this.CookieExpires = cookie.Expires;

				this.Cookies = new CookieContainer();
				// Only the name and value of the stored cookie are carried into the new container.
				this.Cookies.Add(new System.Uri(Constants.ServerUri ?? ""), new Cookie(cookie.Name, cookie.Value));
				var httpClientHandler = new HttpClientHandler {
					AllowAutoRedirect = false,
					UseCookies = true,
					CookieContainer = Cookies
				};
				// The 20 second timeout covers both server calls below.
				this.HttpClient?.Dispose();
				this.HttpClient = new HttpClient(httpClientHandler);
				this.HttpClient.Timeout = TimeSpan.FromSeconds(20);
				// verifier si cookie et getcustomer
				this.Customer = null;
				// Customer was cleared just above, so a failed check leaves no earlier customer
				// behind; an empty JSON post requests the current customer.
				var content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
				var response = await this.HttpClient.PostAsync(Constants.ApiUri + "/Customer", content);
				// Redirects are not followed, so a 302 Found reply reaches this check and counts
				// as failure.
				if(response.StatusCode == HttpStatusCode.Found)
					throw new Exception();
				if(response.IsSuccessStatusCode) {
					var jsonString = await response.Content.ReadAsStringAsync();
					AccountResult ar = JsonConvert.DeserializeObject<AccountResult>(jsonString);
					if(ar.Success) {
						// Assigning the customer also sets delivery to that customer's billing
						// address.
						this.Customer = ar.Customer;
					} else
						throw new Exception();
				} else
					throw new Exception();
			} catch {
				// ClearCookie is false, so the stored cookie stays in secure storage.
				this.LoadAnonymousClient(false);
			}


			// recuperer les produits
			try {
				var content = new StringContent(string.Empty, Encoding.UTF8, "application/json");
				// Fetched with whichever client the first block left, authenticated or anonymous.
				var resp = await this.HttpClient.PostAsync(Constants.ApiUri + "/Lists", content);
				if(resp.IsSuccessStatusCode) {
					var jsonString = await resp.Content.ReadAsStringAsync();
					ListsResult rr = JsonConvert.DeserializeObject<ListsResult>(jsonString);
					if(rr.Success) {
						// Products are split by Type and sorted by Order, then Title; items of any
						// other type are dropped.
						this.ShopWines = rr.Products.Where<ShopItem>((p) => { return p.Type == ShopItem.TYPE_WINE; }).OrderBy(p => p.Order).ThenBy(p => p.Title).ToList();
						this.ShopCigars = rr.Products.Where<ShopItem>((p) => { return p.Type == ShopItem.TYPE_CIGAR; }).OrderBy(p => p.Order).ThenBy(p => p.Title).ToList();
						this.CountryList = rr.Countries;
						// Ready is set only after the lists load; on failure the method returns
						// false and the previous lists stay.
						this.Ready = true;
						return true;
					}
					else
						throw new Exception();
				} else
					throw new Exception();
			} catch {
				return false;
			}
		}
		public void LoadAnonymousClient(bool ClearCookie = false) {
			// default client, no auth
			if(ClearCookie)
				SecureStorage.Remove("cookie");
			
			// Clearing CookieExpires makes the next SaveCookie write the cookie even if its expiry
			// matches the old one.
			this.CookieExpires = null;
			// Also resets the delivery address to blank with country CH.
			this.Customer = null;
			this.Cookies = new CookieContainer();
			var httpClientHandler = new HttpClientHandler {
				AllowAutoRedirect = false,
				UseCookies = true,
				CookieContainer = Cookies
			};
			this.HttpClient?.Dispose();
			this.HttpClient = new HttpClient(httpClientHandler);
			this.HttpClient.Timeout = TimeSpan.FromSeconds(20);
		}

		public void Clear()
		{
			// Delivery defaults to two days ahead, moved past any weekend by the setter; run on a
			// Thursday, it lands on the next Monday. MinDate copies that date, and MaxDate is 60
			// days ahead, also weekend-adjusted.
			this.DeliveryDate = DateTime.Now.AddDays(2);
			this.MinDate = this.DeliveryDate;
			this.MaxDate = DateTime.Now.AddDays(60);
			this.SelectDelivery(true, null);
			// Single throws unless exactly one message has Id 0.
			this.SelectedMessage = Messages.Single<BoxMessage>(m => m.Id == 0);
		}
	}
}
