using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALTAVAN.Server;
using Xamarin.Forms.Platform;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALTAVAN.Tests
{
    /// <summary>The server stand-in, started once on a free loopback port, and the settings that point the app at it.</summary>
    static class TestServer
    {
        /// <summary>
        /// Set once per test process by the static constructor, so every test shares one server.
        /// </summary>
        public static readonly string Url;
        public static readonly Shop Shop;

        static TestServer()
        {
            // Port 0 lets the system choose a free port; the real address is read back from the
            // app's Urls.
            var app = ShopServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            app.Start();
            Url = app.Urls.First();
            // The server's own Shop instance, so tests can read the orders it recorded.
            Shop = app.Services.GetRequiredService<Shop>();
        }

        public static void Use(string url)
        {
            // The shop API and Stripe go to the same test server.
            Environment.SetEnvironmentVariable("GALTAVAN_SERVER", url);
            Environment.SetEnvironmentVariable("GALTAVAN_STRIPE", url);
        }

        /// <summary>A loopback address where nothing listens.</summary>
        public static string Closed()
        {
            // Binding to port 0 finds a free port; stopping the listener leaves nothing there, so
            // connections are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }
    }

    /// <summary>The app started as the head starts it, driven by the console platform's commands.</summary>
    sealed class Phone
    {
        readonly ConsolePlatform platform;

        public Phone(string storage = null, string server = null)
        {
            // Each Phone gets its own folder unless one is passed in, so apps never share a
            // session by accident.
            Storage = storage ?? Path.Combine(Path.GetTempPath(), "galtavan-" + Guid.NewGuid().ToString("N"));
            // Set before the App is built, because the app reads its settings when it starts.
            Environment.SetEnvironmentVariable("GALTAVAN_STORAGE", Storage);
            // Every new Phone points at the running server again unless told otherwise, which
            // undoes a Closed() left by an earlier test.
            TestServer.Use(server ?? TestServer.Url);
            platform = new ConsolePlatform(new App());
            Screen = Check(platform.Start());
        }

        public string Storage { get; }
        public string Screen { get; private set; }
        public bool Exited => platform.Exited;

        static string Check(string screen)
        {
            // A crash shows up in the screen text rather than as an exception, so every screen is
            // checked.
            Assert.DoesNotContain("!! the app stopped", screen);
            return screen;
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Check(platform.Send(command));
            return Screen;
        }

        /// <summary>The number of the element shown with this text ([n] button "text", [n] item "text", ...).</summary>
        public int Number(string text)
        {
            // First looks for the text as an element's own label on the same line.
            var match = Regex.Match(Screen, @"\[(\d+)\] [a-z*]+ """ + Regex.Escape(text) + @"""");
            if (match.Success)
                return int.Parse(match.Groups[1].Value);
            // else the item or tap that holds the text on the lines below it
            var lines = Screen.Split('\n');
            // Otherwise the text stands on a line of its own, and the element is the nearest item
            // or tap above it with a smaller indent.
            int at = Array.FindIndex(lines, l => l.Trim() == text);
            Assert.True(at >= 0, $"\"{text}\" is not on the screen:\n{Screen}");
            int indent = lines[at].Length - lines[at].TrimStart().Length;
            var holder = lines.Take(at).Reverse().Select(l => Regex.Match(l, @"^( *)\[(\d+)\] (item|tap)")).First(m => m.Success && m.Groups[1].Length < indent);
            return int.Parse(holder.Groups[2].Value);
        }

        /// <summary>The number of the first element of this kind (entry, combo, switch, expander, calendar, tap, item) after the line with this text.</summary>
        public int After(string text, string kind)
        {
            var lines = Screen.Split('\n');
            // A line matches if it is the text itself or ends with the text quoted as an element's
            // label.
            int start = Array.FindIndex(lines, l => l.Trim() == text || l.EndsWith(" \"" + text + "\""));
            Assert.True(start >= 0, $"\"{text}\" is not on the screen:\n{Screen}");
            var match = lines.Skip(start + 1).Select(l => Regex.Match(l, @"\[(\d+)\] " + Regex.Escape(kind))).First(m => m.Success);
            return int.Parse(match.Groups[1].Value);
        }

        /// <summary>The number of the first element of this kind on the screen.</summary>
        public int First(string kind)
        {
            // The kind is used as a regex, not escaped, so callers can pass patterns such as a tap
            // with its handler name.
            var match = Regex.Match(Screen, @"\[(\d+)\] " + kind);
            Assert.True(match.Success, $"no {kind} on the screen:\n{Screen}");
            return int.Parse(match.Groups[1].Value);
        }

        public string Tap(string text) => Do("tap " + Number(text));

        /// <summary>
        /// Types into the first entry after the label; an empty text clears the entry.
        /// </summary>
        public string Type(string label, string text) => Do($"type {After(label, "entry")} {text}");

        public void Sees(string text) => Assert.True(Screen.Contains(text), $"\"{text}\" is not on the screen:\n{Screen}");

        public void Misses(string text) => Assert.False(Screen.Contains(text), $"\"{text}\" is on the screen:\n{Screen}");

        /// <summary>
        /// The dialog must show the expected text before it is answered.
        /// </summary>
        public string Answer(string answer, string expected)
        {
            Sees(expected);
            return Do(answer);
        }

        public void Quit() => Do("quit");

        // ---- journeys the tests share ----

        public void ToWines()
        {
            Tap("Votre choix");
            Answer("yes", "Je suis majeur");
        }

        /// <summary>From the first page to the order summary: a wine, a cigar (or none), no card message.</summary>
        public void ToSummary(int wineQuantity = 3, bool cigar = true)
        {
            ToWines();
            // Any quantity other than 1 takes the three-bottle choice.
            Do("tap " + (wineQuantity == 1 ? Number("Je propose un vin") : Number("Je propose trois vin")));
            if (cigar)
                Tap("J'offre un cigare");
            else
                Tap("Je n'offre pas de cigare");
            Tap("Valider votre texte");
            Sees("== Votre commande ==");
        }

        public void Login(string email, string password = "Secret-123")
        {
            Type("Nom d'utilisateur ou adresse e-mail", email);
            Type("Mot de passe", password);
            Tap("Se connecter");
        }

        /// <summary>Logs in on "Mon compte", opened from the menu.</summary>
        public void LoginOnAccount(string email)
        {
            Do("menu");
            Tap("Mon compte");
            Login(email);
            Sees(email);
        }

        /// <summary>Fills the register sheet; each field can be left out by passing null.</summary>
        public void FillRegister(string email, string password = "Secret-123", string confirm = "Secret-123", string firstname = "Jean",
            string phone = "+41 79 123 45 67", bool accept = true)
        {
            // Nom, Adresse, NPA and Ville are always typed; only the listed arguments can be left
            // out.
            foreach (var (label, value) in new[] {
                ("Adresse e-mail", email), ("Mot de passe (8 caractères minimum)", password), ("Confirmer (même mot de passe que ci dessus)", confirm),
                ("Prénom", firstname), ("Nom", "Muller"), ("Adresse", "Rue du Lac 1"), ("NPA", "1200"), ("Ville", "Genève"), ("Téléphone", phone) })
                if (value != null)
                    Type(label, value);
            if (accept)
                Do("tap " + After("J'ai pris connaissance des conditions générales de vente", "switch"));
        }

        /// <summary>
        /// Ten hex characters of a new GUID, so each call gives an address not yet registered.
        /// </summary>
        public static string NewEmail() => Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.ch";

        /// <summary>Registers a new customer from the order summary; the sheet closes logged in.</summary>
        public string Register()
        {
            var email = NewEmail();
            Tap("Créer un compte");
            FillRegister(email);
            Tap("Enregistrer");
            Sees("Acheter maintenant");
            return email;
        }
    }
}
