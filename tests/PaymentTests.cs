using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xunit;

namespace GALTAVAN.Tests
{
    public class PaymentTests
    {
        /// <summary>A new customer's order, or the given phone's order summary, to the card page.</summary>
        static Phone ToCardPage(Phone phone = null)
        {
            // Without a phone, a new customer is registered on the summary, billed to Jean Muller
            // in Genève.
            if (phone == null)
            {
                phone = new Phone();
                phone.ToSummary();
                phone.Register();
            }
            phone.Tap("Acheter maintenant");
            phone.Sees("== Paiement par carte crédit ==");
            return phone;
        }

        /// <summary>From the first page of a restarted app to the card page.</summary>
        static Phone Restart(Phone before)
        {
            // The old app quits before a new one opens the same storage.
            before.Quit();
            var phone = new Phone(before.Storage);
            phone.ToSummary();
            return ToCardPage(phone);
        }

        static void TypeCard(Phone phone, string number, string validity, string cvc)
        {
            phone.Type("Numéro de carte", number);
            phone.Type("Validité", validity);
            phone.Type("Code de sécurité (CVC/CVV).", cvc);
        }

        [Fact]
        public void Payment_pays_through_Stripe_then_the_order_is_paid_and_listed()
        {
            var phone = ToCardPage();
            // The number entry has the focus when the page opens.
            phone.Sees("entry \"1234 1234 1234 1234\" =   (focus)");
            // The digits are typed without spaces; each entry then shows only a masked form.
            TypeCard(phone, "4242424242424242", "1229", "123");
            phone.Sees("= **** **** **** 4242");
            phone.Sees("= **/29");
            phone.Sees("= ***");
            phone.Tap("Procéder au paiement");
            phone.Sees("== Commande enregistrée ==");
            // The amount is kept in hundredths: 111.00 is 11100.
            var order = TestServer.Shop.Orders.Last();
            // Status 2 is reached only after the payment went through.
            Assert.Equal(2, order.Status);
            Assert.Equal(11100, order.Amount);

            phone.Tap("Retour à l'accueil");
            phone.Sees("== Vin/Cigare ==");
            // Back at the start, the chosen message is cleared for the next order.
            Assert.Equal(0, App.ShopCart.SelectedMessage.Id);
            phone.Do("menu");
            phone.Tap("Mes commandes");
            phone.Sees("111.00");
            phone.Sees("3 x Dôle du Valais");
            phone.Sees("1 x Cohiba Siglo VI");
            phone.Do("tap " + phone.First("expander"));
            phone.Sees("Jean Muller, Rue du Lac 1, 1200 Genève, Suisse");
        }

        [Fact]
        public void Payment_with_a_card_that_Stripe_declines_leaves_the_order_unpaid()
        {
            var phone = ToCardPage();
            // Stripe refuses this number.
            TypeCard(phone, "4242424242424241", "1229", "123");
            phone.Tap("Procéder au paiement");
            phone.Answer("ok", "Erreur inattendue durant le paiement");
            phone.Sees("== Paiement par carte crédit ==");
            // The order was made, but it stays at status 1, unpaid.
            Assert.Equal(1, TestServer.Shop.Orders.Last().Status);
        }

        [Fact]
        public void Card_checks_refuse_other_brands_past_dates_short_codes_and_empty_fields()
        {
            var phone = ToCardPage();
            // This number is refused as soon as it is typed, and the entry is emptied.
            phone.Type("Numéro de carte", "3782822463100054");
            phone.Answer("ok", "Cette carte n'est pas valide, merci de vérifier le numéro inscrit.");
            phone.Sees("entry \"1234 1234 1234 1234\" = \n");
            phone.Type("Numéro de carte", "5555555555554444");
            phone.Sees("= **** **** **** 4444");

            // Last month is refused; month 13 is refused too; the current month is still valid.
            phone.Type("Validité", DateTime.Now.AddMonths(-1).ToString("MMyy"));
            phone.Answer("ok", "La date de validité inscrite n'est pas valide");
            phone.Sees("entry \"MM/AA\" = \n");
            phone.Type("Validité", "1399");
            phone.Answer("ok", "La date de validité inscrite n'est pas valide");
            phone.Type("Validité", DateTime.Now.ToString("MMyy"));
            phone.Sees("= **/");

            // A two-digit code is refused and cleared; paying then reports the empty field, puts
            // the focus on the code, and leaves the cart's code empty.
            phone.Type("Code de sécurité (CVC/CVV).", "12");
            phone.Sees("entry \"123\" = \n");
            phone.Tap("Procéder au paiement");
            phone.Answer("ok", "Veuillez remplir tous les champs");
            phone.Sees("entry \"123\" =   (focus)");
            Assert.Empty(App.ShopCart.CardCvc);
        }

        [Fact]
        public async Task Remembered_card_comes_back_after_a_restart_and_pays_with_the_code_alone()
        {
            var email = Accounts.Registered();
            var phone = new Phone();
            phone.ToSummary();
            phone.Login(email);
            ToCardPage(phone);
            TypeCard(phone, "4242424242424242", "1229", "123");
            // This switch keeps the card for the next orders.
            phone.Do("tap " + phone.First("switch"));
            phone.Tap("Procéder au paiement");
            phone.Sees("== Commande enregistrée ==");
            // kept under this device's own key, from its secure storage
            var key = await SecureStorage.GetAsync("CryptoKey");
            Assert.Equal("4242 4242 4242 4242", Crypto.Decrypt(await SecureStorage.GetAsync("CardNumber"), key));

            // After a restart the number, the validity and the switch come back, but the code must
            // be typed again.
            var again = Restart(phone);
            again.Sees("= **** **** **** 4242");
            again.Sees("= **/29");
            again.Sees("switch on");
            again.Type("Code de sécurité (CVC/CVV).", "123");
            again.Tap("Procéder au paiement");
            again.Sees("== Commande enregistrée ==");

            var third = Restart(again);
            TypeCard(third, "4242424242424242", "1229", "123");
            // Paying with the switch off forgets the kept card, so the fourth app starts empty.
            third.Do("tap " + third.First("switch"));
            third.Sees("switch off");
            third.Tap("Procéder au paiement");

            var fourth = Restart(third);
            fourth.Sees("entry \"1234 1234 1234 1234\" =   (focus)");
            fourth.Sees("switch off");

            // a card kept before the device had its key is left out, not misread
            SecureStorage.Remove("CryptoKey");
            await SecureStorage.SetAsync("CardNumber", Crypto.Encrypt("4242 4242 4242 4242", "CRYPTO_KEY_PLACEHOLDER"));
            var fifth = Restart(fourth);
            fifth.Sees("entry \"1234 1234 1234 1234\" =   (focus)");
        }
    }
}
