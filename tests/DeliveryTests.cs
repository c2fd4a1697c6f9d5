/*
 * Delivery address tests driven through the app. AddAddress fills the address form, picking the
 * country by its index in the combo. One test works from the order summary: it adds, edits,
 * chooses, resets and deletes addresses and checks the fee each choice gives. The other opens the
 * same list from the menu, where tapping an address selects nothing, and checks that a failing
 * server blocks a save.
 */
using Xunit;

namespace GALTAVAN.Tests
{
    public class DeliveryTests
    {
        static void AddAddress(Phone phone, string firstname, int country, string phoneNumber = "+49 30 1234567")
        {
            phone.Tap("Ajouter");
            phone.Sees("== Modification d'adresse de livraison ==");
            phone.Type("Prénom", firstname);
            phone.Type("Nom", "Meier");
            phone.Type("Adresse", "Hauptstrasse 3");
            phone.Type("NPA", "10115");
            phone.Type("Ville", "Berlin");
            phone.Do($"pick {phone.First("combo")} {country}");
            phone.Type("Téléphone", phoneNumber);
            phone.Tap("Save");
        }

        [Fact]
        public void Addresses_from_the_order_summary_add_edit_choose_and_delete()
        {
            var phone = new Phone();
            phone.ToSummary(wineQuantity: 1);
            // Registering gives a billing address, which the summary shows as the delivery;
            // tapping it opens the address list.
            phone.Register();
            phone.Tap("Jean Muller");
            phone.Sees("== Adresses de livraison ==");

            // The phone format is checked before the empty-field check, so the bad number is
            // refused first.
            AddAddress(phone, "Hans", 2, phoneNumber: "+49 abc");
            phone.Answer("ok", "Le numéro de téléphone saisi n'est pas valide");
            phone.Type("Téléphone", "+49 30 1234567");
            phone.Type("Prénom", "");
            phone.Tap("Save");
            phone.Answer("ok", "Veuillez remplir tous les champs");
            phone.Type("Prénom", "Hans");
            phone.Tap("Save");
            phone.Sees("== Adresses de livraison ==");
            phone.Sees("Hans Meier");

            // Swiping a row reveals its edit and delete actions, found by their handler names.
            phone.Do("swipe " + phone.Number("Hans Meier"));
            phone.Do("tap " + phone.First(@"tap \(BtnEdit_Tapped\)"));
            phone.Type("Prénom", "Johann");
            // Country index 2 is the one the summary then shows as Germany.
            phone.Do($"pick {phone.First("combo")} 2");
            phone.Tap("Save");
            phone.Sees("Johann Meier");
            phone.Misses("Hans Meier");

            phone.Tap("Johann Meier");
            phone.Sees("== Votre commande ==");
            phone.Sees("Allemagne");
            phone.Sees("Frais de livraison  15.00");
            // One bottle abroad: 24 + 45 cigar + 15 delivery = 84.
            phone.Sees("Total  84.00");

            phone.Tap("Johann Meier");
            phone.Tap("Utiliser l'adresse de facturation");
            phone.Sees("Jean Muller");
            // Going back to the billing address makes delivery free again.
            phone.Sees("Frais de livraison  0.00");

            phone.Tap("Jean Muller");
            AddAddress(phone, "Anna", 4);
            phone.Do("swipe " + phone.Number("Anna Meier"));
            phone.Do("tap " + phone.First(@"tap \(BtnDelete_Tapped\)"));
            // Answering no cancels the delete and keeps the row.
            phone.Answer("no", "Etes vous sûr de vouloir supprimer cette adresse ?");
            phone.Sees("Anna Meier");
            phone.Do("swipe " + phone.Number("Anna Meier"));
            phone.Do("tap " + phone.First(@"tap \(BtnDelete_Tapped\)"));
            phone.Answer("yes", "Etes vous sûr de vouloir supprimer cette adresse ?");
            phone.Misses("Anna Meier");
            phone.Misses("Un problème est survenu");
            phone.Sees("Johann Meier");
        }

        [Fact]
        public void Addresses_from_the_menu_are_the_same_list_without_choosing_a_delivery()
        {
            var email = Accounts.Registered();
            var phone = new Phone();
            phone.LoginOnAccount(email);
            phone.Do("menu");
            phone.Tap("Mes adresses");
            AddAddress(phone, "Hans", 2);
            phone.Tap("Hans Meier");
            phone.Sees("== Adresses de livraison ==");
            // Tapping an address from the menu stays on the list and leaves the cart's delivery
            // address unset.
            Assert.Null(App.ShopCart.DeliveryAddressId);

            // A second Phone on the same storage still lists the address, so it was saved and the
            // session restored.
            var again = new Phone(phone.Storage);
            again.Do("menu");
            again.Tap("Mes adresses");
            again.Sees("Hans Meier");

            // Pointing the app at a port where nothing listens makes the save fail with a server
            // error.
            TestServer.Use(TestServer.Closed());
            AddAddress(again, "Anna", 2);
            again.Answer("ok", "Une erreur est survenue sur le serveur");
            again.Misses(".. Modifier cette adresse");
            // The URL is reset so that later tests, which never run in parallel, reach the live
            // server again.
            TestServer.Use(TestServer.Url);
        }
    }
}
