/*
 * Creates customers directly through the server's register endpoint, so tests that just need an
 * existing account skip the register sheet. Each call uses a fresh unique email with the fixed
 * password Secret-123 and the billing data the UI tests look for. A non-success status fails the
 * test at once.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace GALTAVAN.Tests
{
    /// <summary>Customers made straight on the server stand-in, for the tests whose job is not the registration.</summary>
    static class Accounts
    {
        public static string Registered(string countryCode = "CH")
        {
            var email = Phone.NewEmail();
            var body = JsonConvert.SerializeObject(new
            {
                Email = email, Password = "Secret-123", Firstname = "Jean", Name = "Muller", Address = "Rue du Lac 1",
                Npa = "1200", City = "Genève", CountryCode = countryCode, Phone = "+41 79 123 45 67", Accepted = true,
            });
            using var client = new HttpClient();
            var response = client.PostAsync(TestServer.Url + "/api/Register", new StringContent(body, Encoding.UTF8, "application/json")).Result;
            response.EnsureSuccessStatusCode();
            return email;
        }
    }
}
