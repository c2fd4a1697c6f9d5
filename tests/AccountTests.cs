/*
 * End-to-end account tests that drive the app through Phone's console commands and read each
 * screen as text. Accounts they only log into are created on the server beforehand through
 * Accounts.Registered, so only the path under test goes through the UI. The tests cover login
 * refusals and lockout from the order summary, the order of the register sheet's checks, editing
 * billing data and logging out, registering from the account page, and a session surviving a
 * restart through shared storage.
 */
using System.Linq;
using Xunit;

namespace GALTAVAN.Tests
{
    public class AccountTests
    {
        [Fact]
        public void Login_on_the_order_summary_refuses_empty_malformed_wrong_and_locked_then_shows_the_delivery()
        {
            var email = Accounts.Registered();
            var phone = new Phone();
            phone.ToSummary();

            phone.Tap("Se connecter");
            // Empty fields are refused before any format check, and after the alert the screen
            // shows a focused entry.
            phone.Answer("ok", "!! Problème: Veuillez remplir tous les champs [OK]");
            phone.Sees("(focus)");
            phone.Type("Nom d'utilisateur ou adresse e-mail", "jean@example");
            phone.Tap("Se connecter");
            // This address is one the app rejects as malformed.
            phone.Answer("ok", "L'adresse e-mail saisie n'est pas valide");
            phone.Type("Nom d'utilisateur ou adresse e-mail", email);
            phone.Tap("Se connecter");
            // The address is now valid but the password is still empty, so the empty-field check
            // fires again.
            phone.Answer("ok", "Veuillez remplir tous les champs");

            phone.Login(email, "Wrong-123");
            phone.Answer("ok", "Connexion échouée. Merci de vérifier les informations saisies");
            // Without a password argument, Login uses the password that Registered set.
            phone.Login(email);
            phone.Sees("Acheter maintenant");
            // The billing name and street that Registered sent show up in the summary's delivery
            // block.
            phone.Sees("Jean Muller");
            phone.Sees("Rue du Lac 1");

            // A separate account and phone keep the lockout from touching the first login.
            var locked = Accounts.Registered();
            var other = new Phone();
            other.ToSummary();
            other.Login(locked, "Wrong-1");
            other.Answer("ok", "Connexion échouée");
            other.Login(locked, "Wrong-2");
            other.Answer("ok", "Connexion échouée");
            other.Login(locked, "Wrong-3");
            // The third wrong password locks the account.
            other.Answer("ok", "Vous avez été bloqué par le système suite à 3 tentatives erronées");
            // From then on even the correct password is refused and the summary never offers the
            // purchase.
            other.Login(locked);
            other.Answer("ok", "Vous avez été bloqué");
            other.Misses("Acheter maintenant");
        }

        /// <summary>
        /// The refusals come in the sheet's check order: empty fields, email format, password
        /// rules, confirmation, empty fields, country, empty fields, phone format, acceptance of
        /// the conditions, and finally the server.
        /// </summary>
        [Fact]
        public void Register_checks_each_field_then_the_server_then_closes_logged_in()
        {
            var phone = new Phone();
            phone.ToSummary();
            phone.Tap("Créer un compte");
            phone.Sees("== Création d'un compte ==");
            phone.Tap("J'ai pris connaissance des conditions générales de vente");
            phone.Sees("== Conditions Générales de Vente ==");
            // Back returns from the conditions page to the register sheet.
            phone.Do("back");

            void Refused(string text)
            {
                phone.Tap("Enregistrer");
                phone.Answer("ok", text);
            }
            var email = Accounts.Registered();
            Refused("Veuillez remplir tous les champs");
            phone.FillRegister("jean.example.ch", password: null, confirm: null, firstname: null, phone: null, accept: false);
            Refused("L'adresse e-mail saisie n'est pas valide");
            phone.Type("Adresse e-mail", email);
            // Eight characters long but still refused by the password rules.
            phone.Type("Mot de passe (8 caractères minimum)", "secret12");
            Refused("Votre mot de passe ne correspond les exigeances");
            phone.Type("Mot de passe (8 caractères minimum)", "Secret-123");
            Refused("Le mot de passe de confirmation ne correspond pas");
            phone.Type("Confirmer (même mot de passe que ci dessus)", "Secret-123");
            Refused("Veuillez remplir tous les champs");
            phone.Type("Prénom", "Jean");
            // Index 0 of the country combo counts as no country chosen.
            phone.Do($"pick {phone.First("combo")} 0");
            Refused("Sélectionner votre pays");
            phone.Do($"pick {phone.First("combo")} 3");
            phone.Sees("combo \"France\" (4)");
            Refused("Veuillez remplir tous les champs");
            phone.Type("Téléphone", "abc");
            Refused("Le numéro de téléphone saisi n'est pas valide");
            phone.Type("Téléphone", "+33 1 23 45 67 89");
            Refused("Vous devez accepter les conditions générales de vente");
            phone.Do("tap " + phone.After("J'ai pris connaissance des conditions générales de vente", "switch"));
            // Every local check passes, so this is the server refusing an email that Registered
            // already used.
            Refused("Cette adresse e-mail est déjà utilisée");

            // A fresh address succeeds, and the sheet closes onto the summary with the chosen
            // country.
            phone.Type("Adresse e-mail", Phone.NewEmail());
            phone.Tap("Enregistrer");
            phone.Sees("== Votre commande ==");
            phone.Sees("Acheter maintenant");
            phone.Sees("France");
        }

        [Fact]
        public void Account_logs_in_modifies_billing_data_and_logs_out_after_confirmation()
        {
            var email = Accounts.Registered();
            var phone = new Phone();
            phone.Do("menu");
            phone.Tap("Mon compte");
            phone.Sees("Authentification");
            phone.Login(email);
            phone.Sees(email);
            phone.Sees("Jean Muller");

            phone.Tap("Modifier vos données personnelles");
            phone.Sees("== Modification des données personnelles ==");
            // Clearing one billing field is enough to trigger the empty-field refusal.
            phone.Type("Ville", "");
            phone.Tap("Modifier mon compte");
            phone.Answer("ok", "Veuillez remplir tous les champs");
            phone.Type("Ville", "Lausanne");
            phone.Type("NPA", "1003");
            phone.Tap("Modifier mon compte");
            phone.Sees("== Votre compte ==");
            phone.Sees("1003 Lausanne");

            phone.Tap("Se déconnecter");
            // Answering no keeps the session, so the account still shows its email.
            phone.Answer("no", "Etes-vous sûr de vouloir vous déconnecter ?");
            phone.Sees(email);
            phone.Tap("Se déconnecter");
            phone.Answer("yes", "Etes-vous sûr de vouloir vous déconnecter ?");
            phone.Sees("Authentification");
            phone.Misses(email);
            phone.Do("menu");
            // Once logged out, the menu hides the orders entry again.
            phone.Misses("Mes commandes");
        }

        [Fact]
        public void Account_page_opens_the_register_sheet_and_shows_the_new_customer()
        {
            var phone = new Phone();
            phone.Do("menu");
            phone.Tap("Mon compte");
            phone.Tap("Créer un compte");
            var email = Phone.NewEmail();
            phone.FillRegister(email);
            phone.Tap("Enregistrer");
            // Registering from the account page returns to the account page, not to the summary.
            phone.Sees("== Votre compte ==");
            phone.Sees(email);
        }

        [Fact]
        public void Session_after_a_login_survives_a_restart()
        {
            var email = Accounts.Registered();
            var phone = new Phone();
            phone.LoginOnAccount(email);
            phone.Quit();

            // A new Phone on the same storage directory acts as a restart, reading back the saved
            // session.
            var again = new Phone(phone.Storage);
            again.Sees("Chargement terminé");
            again.Do("menu");
            again.Sees("Mes commandes");
            again.Tap("Mon compte");
            again.Sees(email);
        }
    }
}
