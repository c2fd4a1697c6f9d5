/*
 * End-to-end shop tests: loading the catalogue at start, the adult confirmation, and failing to
 * load and retrying when no server answers. They also follow the wine, cigar and message steps to
 * the order summary and its totals, the menu entries that appear with loading and login, and the
 * delivery-date calendar's limits.
 */
using System;
using Xunit;

namespace GALTAVAN.Tests
{
    public class ShopTests
    {
        [Fact]
        public void Start_loads_the_catalogue_and_the_adult_question_opens_the_wines()
        {
            var phone = new Phone();
            phone.Sees("== Vin/Cigare ==");
            phone.Sees("Chargement terminé");

            phone.Tap("Votre choix");
            // Answering no keeps the first page, and the question will be asked again.
            phone.Answer("no", "!! Confirmation: Je suis majeur [Je suis majeur/Non, je ne suis pas majeur]");
            phone.Sees("== Vin/Cigare ==");

            phone.ToWines();
            phone.Sees("== Votre vin ==");
            phone.Sees("Dôle du Valais");
            phone.Sees("2019");
            phone.Sees("CHF 29.5.- /bouteille");
            phone.Misses("Riesling");
        }

        [Fact]
        public void Start_without_server_fails_and_a_tap_retries_once_it_is_back()
        {
            // With nothing listening, the load fails and the status label becomes a tappable
            // element.
            var phone = new Phone(server: TestServer.Closed());
            phone.Sees("[2] tap \"Le chargement a échoué ! Appuyer pour réessayer...\"");

            phone.Tap("Votre choix");
            // The choice button refuses to go on while the cart is not ready.
            phone.Answer("ok", "Impossible de lancer la boutique pour le moment");
            phone.Do("menu");
            // Before loading, the menu offers only a new order, with no account entry.
            phone.Sees("\"Nouvelle commande\"");
            phone.Misses("Mon compte");
            phone.Do("back");

            TestServer.Use(TestServer.Url);
            // Once the server is back, tapping the label runs the load again.
            phone.Tap("Le chargement a échoué ! Appuyer pour réessayer...");
            phone.Sees("Chargement terminé");

            phone.Do("back");
            // Back on the root page exits the app.
            Assert.True(phone.Exited);
        }

        [Fact]
        public void Shop_flow_fills_the_order_summary()
        {
            var phone = new Phone();
            App.ShopCart.ShopWines[0].Id = 40000;
            App.ShopCart.ShopCigars[0].Id = 40001;
            phone.ToWines();
            phone.Tap("Je propose trois vin");
            phone.Sees("== Votre cigare ==");
            phone.Tap("J'offre un cigare");
            phone.Sees("== Votre texte ==");

            phone.Tap("Personalisé, saisissez votre texte");
            phone.Sees("Saisissez votre texte personalisé");
            phone.Tap("Valider votre texte");
            // An empty custom text is refused.
            phone.Answer("ok", "Votre texte ne peut pas être vide");
            phone.Type("Saisissez votre texte personalisé", "Bonne fête");
            phone.Tap("Valider votre texte");

            // 3 × 22 = 66, one cigar at 45, no delivery fee in Switzerland, so 66 + 45 = 111.
            phone.Sees("3  Dôle du Valais  22.00  66.00");
            phone.Sees("1  Cohiba Siglo VI  45.00  45.00");
            phone.Sees("Frais de livraison  0.00");
            phone.Sees("Total  111.00");
            Assert.Equal("Bonne fête", App.ShopCart.CustomMessage);
        }

        [Fact]
        public void Shop_without_cigar_hides_its_line_and_a_preset_message_hides_the_custom_text()
        {
            var phone = new Phone();
            phone.ToWines();
            phone.Tap("Je propose un vin");
            phone.Tap("Je n'offre pas de cigare");
            phone.Tap("Personalisé, saisissez votre texte");
            phone.Tap("Bon anniversaire");
            // Choosing a preset message hides the custom text entry.
            phone.Misses("Saisissez votre texte personalisé");
            phone.Tap("Valider votre texte");

            phone.Sees("1  Dôle du Valais  24.00  24.00");
            phone.Misses("Cohiba");
            // One bottle at Price1 24 and no cigar leaves the total at 24.
            phone.Sees("Total  24.00");
            Assert.Equal("Bon anniversaire", App.ShopCart.SelectedMessage.Message);
        }

        [Fact]
        public void Menu_hides_entries_until_loaded_and_logged_in_and_opens_each_page()
        {
            var phone = new Phone();
            phone.Do("menu");
            phone.Misses("Mes commandes");
            phone.Misses("Mes adresses");
            phone.Do("tap 2");
            phone.Sees("== Menu ==");
            phone.Sees("[1] item* \"Nouvelle commande\"");

            phone.Tap("Conditions");
            phone.Sees("== Conditions Générales de Vente ==");
            phone.Do("menu");
            phone.Tap("Mon compte");
            phone.Sees("== Votre compte ==");

            // After login, the orders and addresses entries appear in the menu.
            phone.Login(Accounts.Registered());
            phone.Do("menu");
            phone.Tap("Mes commandes");
            phone.Sees("== Vos commandes ==");
            phone.Do("menu");
            phone.Tap("Mes adresses");
            phone.Sees("== Adresses de livraison ==");
            // Opened from the menu, the list offers no billing-address choice, since no delivery
            // is being picked.
            phone.Misses("Utiliser l'adresse de facturation");
            phone.Do("menu");
            phone.Tap("Nouvelle commande");
            phone.Sees("== Vin/Cigare ==");
        }

        [Fact]
        public void Delivery_date_calendar_refuses_weekends_and_days_out_of_range()
        {
            var phone = new Phone();
            phone.ToSummary();
            phone.Register();
            var first = App.ShopCart.MinDate.Date;
            phone.Sees(first.ToString("dd.MM.yyyy"));

            phone.Do("tap " + phone.First("expander"));
            phone.Sees("calendar");
            int calendar = phone.First("calendar");
            // Days until the next Saturday: for a Wednesday first day, (6 − 3 + 7) % 7 = 3.
            var saturday = first.AddDays(((int)DayOfWeek.Saturday - (int)first.DayOfWeek + 7) % 7);
            // A weekend day, the day before the first allowed day, and a day beyond MaxDate must
            // all be refused.
            foreach (var day in new[] { saturday, first.AddDays(-1), DateTime.Today.AddDays(61) })
            {
                phone.Do($"date {calendar} {day:yyyy-MM-dd}");
                phone.Sees("?? this day can't be chosen");
            }
            // Saturday plus three days is a Tuesday, a weekday within range.
            var weekday = saturday.AddDays(3);
            phone.Do($"date {calendar} {weekday:yyyy-MM-dd}");
            phone.Sees(weekday.ToString("dd.MM.yyyy"));
            // Picking a valid day closes the calendar.
            phone.Misses("calendar");

            phone.Tap("Jean Muller");
            phone.Tap("Utiliser l'adresse de facturation");
            // The chosen date survives switching back to the billing address.
            phone.Sees(weekday.ToString("dd.MM.yyyy"));
        }
    }
}
