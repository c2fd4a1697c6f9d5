/*
 * Unit tests of ShopCart without any UI. They trace prices by quantity and delivery fees by
 * country, the rules for delivery dates, and card data stored encrypted with the cart's CryptoKey.
 */
using System;
using GALTAVAN.Models;
using Xunit;

namespace GALTAVAN.Tests
{
    public class CartTests
    {
        /// <summary>
        /// From the totals below: Price1 applies to one bottle and Price2 to three, and Delivery1
        /// and Delivery2 follow the same split.
        /// </summary>
        static readonly ShopItem Wine = new ShopItem { Id = 1, Type = ShopItem.TYPE_WINE, Price1 = 24, Price2 = 22, Delivery1 = 15, Delivery2 = 25 };
        static readonly ShopItem Cigar = new ShopItem { Id = 11, Type = ShopItem.TYPE_CIGAR, Price1 = 45, Price2 = 42 };

        [Fact]
        public void Totals_take_the_price_by_quantity_and_the_wine_delivery_outside_switzerland()
        {
            var cart = new ShopCart();
            cart.SelectWine(Wine, 3);
            cart.SelectCigar(Cigar, 1);
            // 3 × 22 = 66.
            Assert.Equal(66, cart.SelectedWinePrice);
            Assert.Equal(0, cart.DeliveryPrice);
            // 66 for the wine plus 45 for one cigar; delivery is 0 because no address means
            // Switzerland.
            Assert.Equal(111, cart.TotalPrice);

            cart.SelectDelivery(false, new AddressBook { adr_id = 5, adr_countrycode = "DE" });
            // A German address with three bottles costs Delivery2, giving 111 + 25 = 136.
            Assert.Equal(25, cart.DeliveryPrice);
            Assert.Equal(136, cart.TotalPrice);
            cart.SelectWine(Wine, 1);
            Assert.Equal(15, cart.DeliveryPrice);
            // One bottle: 24 + 45 + Delivery1 15 = 84.
            Assert.Equal(84, cart.TotalPrice);

            cart.SelectWine(null, 0);
            cart.SelectCigar(Wine, 3);
            // With no wine, the delivery fee is 0 even though the address is still abroad.
            Assert.Equal(0, cart.DeliveryPrice);
            Assert.Equal(45, cart.TotalPrice);

            cart.SelectDelivery(true, null);
            // Choosing home delivery resets the country to CH and clears the address id.
            Assert.Equal("CH", cart.SelectedCountry);
            Assert.Null(cart.DeliveryAddressId);
        }

        [Fact]
        public void Dates_move_off_the_weekend_and_the_first_day_is_two_days_ahead()
        {
            var cart = new ShopCart();
            var saturday = new DateTime(2026, 12, 12);
            cart.DeliveryDate = saturday;
            // 12 December 2026 is a Saturday, so setting it moves the date to Monday the 14th.
            Assert.Equal(new DateTime(2026, 12, 14), cart.DeliveryDate);
            cart.DeliveryDate = saturday.AddDays(-1);
            // Friday is a weekday and is kept as set.
            Assert.Equal(saturday.AddDays(-1), cart.DeliveryDate);

            Assert.True(cart.MinDate >= DateTime.Now.AddDays(2).Date);
            Assert.InRange(cart.MinDate.DayOfWeek, DayOfWeek.Monday, DayOfWeek.Friday);
            Assert.True(cart.MaxDate <= DateTime.Now.AddDays(63));
        }

        [Fact]
        public void Card_data_is_kept_encrypted_and_reads_back()
        {
            var cart = new ShopCart();
            cart.CardNumber = "4242 4242 4242 4242";
            cart.CardValidity = "07/29";
            Assert.Equal("4242 4242 4242 4242", cart.CardNumber);
            Assert.Equal(7, cart.CardValidityMonth);
            Assert.Equal(29, cart.CardValidityYear);
            cart.CardValidity = "7/29";
            // Only a two-digit month is parsed; "7/29" leaves the month at 0.
            Assert.Equal(0, cart.CardValidityMonth);

            var stored = Crypto.Encrypt("4242 4242 4242 4242", cart.CryptoKey);
            // The stored form must not reveal the card digits.
            Assert.DoesNotContain("4242", stored);
            cart.SetCryptedNumber(stored);
            Assert.Equal("4242 4242 4242 4242", cart.CardNumber);
            cart.SetCryptedNumber(null);
            // A null encrypted number reads back as an empty card number.
            Assert.Equal("", cart.CardNumber);
        }
    }
}
