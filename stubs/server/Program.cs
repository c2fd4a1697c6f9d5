// Stand-in for the GALTAVAN shop server (the app's /api calls) and for the part of Stripe's API that
// the app uses (creating a card payment method, confirming a payment intent). It keeps its state in
// memory; its catalogue (products and countries) is catalogue.json beside the program.
// Start: dotnet run --project stubs/server --urls http://127.0.0.1:5080
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

GALTAVAN.Server.ShopServer.Create(args).Run();

namespace GALTAVAN.Server
{
    public static class ShopServer
    {
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            var shop = new Shop(JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.json"))));
            builder.Services.AddSingleton(shop);
            var app = builder.Build();
            shop.Map(app);
            return app;
        }
    }

    public sealed class Shop
    {
        const string CookieName = ".AspNet.ApplicationCookie";

        sealed class Account
        {
            public int Id, Failures;
            public string Password;
            public JsonObject Customer;
        }

        public sealed class OrderRecord
        {
            public int Id, CustomerId, Status;
            public long Amount;
            public string IntentId;
            public JsonObject Order;
        }

        sealed class Intent
        {
            public string Id, Secret, Status = "requires_payment_method";
            public long Amount;
        }

        readonly JsonArray products, countries;
        readonly List<Account> accounts = new List<Account>();
        readonly Dictionary<string, int> sessions = new Dictionary<string, int>();
        readonly Dictionary<int, (int Owner, JsonObject Address)> addresses = new Dictionary<int, (int, JsonObject)>();
        readonly Dictionary<string, Intent> intents = new Dictionary<string, Intent>();
        readonly HashSet<string> paymentMethods = new HashSet<string>();
        int nextId = 1;

        public Shop(JsonNode catalogue)
        {
            products = catalogue["products"].AsArray();
            countries = catalogue["countries"].AsArray();
        }

        /// <summary>The orders kept, paid or not.</summary>
        public List<OrderRecord> Orders { get; } = new List<OrderRecord>();

        static string Text(JsonNode node, string key) => node?[key]?.ToString()?.Trim() ?? "";

        static double Number(JsonNode node, string key) => node?[key] == null ? 0 : node[key].GetValue<double>();

        static string NewToken() => Guid.NewGuid().ToString("N");

        static async Task<JsonNode> Body(HttpContext context)
        {
            try { return await JsonNode.ParseAsync(context.Request.Body); }
            catch { return null; }
        }

        static IResult Fail(int errorCode) => Results.Json(new JsonObject { ["Success"] = false, ["ErrorCode"] = errorCode });

        static IResult Ok(JsonObject result)
        {
            result["Success"] = true;
            result["ErrorCode"] = 0;
            return Results.Json(result);
        }

        Account Current(HttpContext context)
            => context.Request.Cookies.TryGetValue(CookieName, out var token) && sessions.TryGetValue(token, out var id) ? accounts.Single(a => a.Id == id) : null;

        void LogIn(HttpContext context, Account account)
        {
            var token = NewToken();
            sessions[token] = account.Id;
            context.Response.Cookies.Append(CookieName, token, new CookieOptions { Expires = DateTimeOffset.UtcNow.AddDays(30), Path = "/", HttpOnly = true });
        }

        bool KnownCountry(string code) => countries.Any(c => Text(c, "cy_code") == code);

        /// <summary>Fills the customer's billing data; false when a field is missing or the country unknown.</summary>
        bool SetBilling(JsonObject customer, JsonNode data)
        {
            var fields = new[] { ("cus_firstname", "Firstname"), ("cus_name", "Name"), ("cus_address", "Address"), ("cus_npa", "Npa"), ("cus_city", "City"), ("cus_phone", "Phone") };
            if (fields.Any(f => Text(data, f.Item2) == "") || !KnownCountry(Text(data, "CountryCode")))
                return false;
            foreach (var (field, key) in fields)
                customer[field] = Text(data, key);
            customer["cus_countrycode"] = Text(data, "CountryCode");
            return true;
        }

        internal void Map(WebApplication app)
        {
            var open = new[] { "/api/Lists", "/api/Login", "/api/Register" };
            app.Use(async (context, next) =>
            {
                var path = context.Request.Path.Value;
                if (path.StartsWith("/api/") && !open.Contains(path) && Current(context) == null)
                    context.Response.Redirect("/Account/Login");
                else
                    await next();
            });

            app.MapPost("/api/Lists", () => Ok(new JsonObject
            {
                ["Products"] = new JsonArray(products.Where(p => p["prod_active"].GetValue<bool>()).Select(p => p.DeepClone()).ToArray()),
                ["Countries"] = countries.DeepClone(),
            }));

            app.MapPost("/api/Login", async context =>
            {
                var body = await Body(context);
                var account = accounts.FirstOrDefault(a => string.Equals(Text(a.Customer, "cus_email"), Text(body, "Username"), StringComparison.OrdinalIgnoreCase));
                IResult result;
                if (account == null)
                    result = Fail(4);
                else if (account.Failures >= 3)
                    result = Fail(2);
                else if (account.Password != body["Password"]?.ToString())
                    result = Fail(++account.Failures >= 3 ? 2 : 4);
                else
                {
                    account.Failures = 0;
                    LogIn(context, account);
                    result = Ok(new JsonObject { ["Customer"] = account.Customer.DeepClone() });
                }
                await result.ExecuteAsync(context);
            });

            app.MapPost("/api/Register", async context =>
            {
                var body = await Body(context);
                var email = Text(body, "Email");
                var customer = new JsonObject { ["cus_email"] = email };
                IResult result;
                if (!email.Contains('@') || string.IsNullOrEmpty(body?["Password"]?.ToString()) || body["Accepted"]?.GetValue<bool>() != true || !SetBilling(customer, body))
                    result = Fail(1);
                else if (accounts.Any(a => string.Equals(Text(a.Customer, "cus_email"), email, StringComparison.OrdinalIgnoreCase)))
                    result = Fail(4);
                else
                {
                    var account = new Account { Id = nextId++, Password = body["Password"].ToString(), Customer = customer };
                    customer["cus_id"] = account.Id;
                    accounts.Add(account);
                    LogIn(context, account);
                    result = Ok(new JsonObject { ["Customer"] = customer.DeepClone() });
                }
                await result.ExecuteAsync(context);
            });

            app.MapPost("/api/Customer", context => Ok(new JsonObject { ["Customer"] = Current(context).Customer.DeepClone() }).ExecuteAsync(context));

            app.MapPost("/api/Update", async context =>
            {
                var customer = Current(context).Customer;
                var changed = (JsonObject)customer.DeepClone();
                if (!SetBilling(changed, await Body(context)))
                {
                    await Fail(1).ExecuteAsync(context);
                    return;
                }
                foreach (var field in changed.ToList())
                    customer[field.Key] = field.Value?.DeepClone();
                await Ok(new JsonObject { ["Customer"] = customer.DeepClone() }).ExecuteAsync(context);
            });

            app.MapPost("/api/Addresses", context =>
            {
                var owner = Current(context).Id;
                var own = addresses.Values.Where(a => a.Owner == owner).Select(a => a.Address.DeepClone()).ToArray();
                return Ok(new JsonObject { ["Addresses"] = new JsonArray(own) }).ExecuteAsync(context);
            });

            app.MapPost("/api/EditAddress", async context =>
            {
                var owner = Current(context).Id;
                var body = await Body(context);
                int id = (int)Number(body, "adr_id");
                var fields = new[] { "adr_firstname", "adr_name", "adr_address", "adr_npa", "adr_city", "adr_phone" };
                if (fields.Any(f => Text(body, f) == "") || !KnownCountry(Text(body, "adr_countrycode"))
                    || (id != 0 && (!addresses.TryGetValue(id, out var existing) || existing.Owner != owner)))
                {
                    await Fail(1).ExecuteAsync(context);
                    return;
                }
                if (id == 0)
                    id = nextId++;
                var address = new JsonObject { ["adr_id"] = id, ["adr_countrycode"] = Text(body, "adr_countrycode") };
                foreach (var field in fields)
                    address[field] = Text(body, field);
                addresses[id] = (owner, address);
                await Ok(new JsonObject { ["NewId"] = id }).ExecuteAsync(context);
            });

            app.MapPost("/api/DeleteAddress", async context =>
            {
                int id = (int)Number(await Body(context), "id");
                bool own = addresses.TryGetValue(id, out var address) && address.Owner == Current(context).Id;
                if (own)
                    addresses.Remove(id);
                await (own ? Ok(new JsonObject()) : Fail(1)).ExecuteAsync(context);
            });

            app.MapPost("/api/GetIntent", async context => await GetIntent(context, Current(context), await Body(context)).ExecuteAsync(context));

            app.MapPost("/api/OrderStatus", async context =>
            {
                var body = await Body(context);
                var order = Orders.FirstOrDefault(o => o.Id == (int)Number(body, "OrderId") && o.CustomerId == Current(context).Id);
                bool paid = order != null && (int)Number(body, "Status") == 2 && intents[order.IntentId].Status == "succeeded";
                if (paid)
                    order.Order["Status"] = order.Status = 2;
                await (paid ? Ok(new JsonObject()) : Fail(1)).ExecuteAsync(context);
            });

            app.MapPost("/api/Orders", context =>
            {
                var own = Orders.Where(o => o.CustomerId == Current(context).Id).Select(o => o.Order.DeepClone()).ToArray();
                return Ok(new JsonObject { ["Orders"] = new JsonArray(own) }).ExecuteAsync(context);
            });

            MapStripe(app);
        }

        /// <summary>Recomputes the order's total from the catalogue as the app's ShopCart does, stores the order and its payment intent.</summary>
        IResult GetIntent(HttpContext context, Account account, JsonNode body)
        {
            var address = body?["DeliveryAddress"];
            bool abroad = Text(address, "adr_countrycode") != "CH";
            var order = new JsonObject { ["OrderDate"] = DateTime.Now, ["Message"] = Text(body, "Message"), ["Status"] = 1 };
            double total = 0;
            foreach (var (type, kind) in new[] { (0, "Wine"), (1, "Cigar") })
            {
                int id = (int)Number(body, kind + "Selected"), quantity = (int)Number(body, kind + "SelectedQuantity");
                if (id == 0)
                    continue;
                var product = products.FirstOrDefault(p => (int)Number(p, "prod_id") == id && (int)Number(p, "prod_type") == type && p["prod_active"].GetValue<bool>());
                if (product == null || quantity < 1)
                    return Fail(1);
                double price = quantity * Number(product, quantity == 1 ? "prod_price1" : "prod_price2");
                total += price;
                if (type == 0 && abroad)
                    order["DeliveryPrice"] = Number(product, quantity == 1 ? "prod_delivery1" : "prod_delivery2");
                order[kind + "Name"] = Text(product, "prod_title");
                order[kind + "Quantity"] = quantity;
                order[kind + "Price"] = price;
                order[kind + "Description"] = quantity + " x " + Text(product, "prod_title");
            }
            total += Number(order, "DeliveryPrice");
            if (total == 0 || Math.Abs(total - Number(body, "TotalPrice")) > 0.01 || !DateTime.TryParse(Text(body, "DeliveryDate"), out var deliveryDate))
                return Fail(1);
            order["Amount"] = total;
            order["DeliveryDate"] = deliveryDate;
            order["DeliveryAddress"] = $"{Text(address, "adr_firstname")} {Text(address, "adr_name")}, {Text(address, "adr_address")}, {Text(address, "adr_npa")} {Text(address, "adr_city")}, {Text(countries.FirstOrDefault(c => Text(c, "cy_code") == Text(address, "adr_countrycode")), "cy_name")}";
            var intent = new Intent { Id = "pi_" + NewToken(), Amount = (long)Math.Round(total * 100) };
            intent.Secret = intent.Id + "_secret_" + NewToken();
            intents[intent.Id] = intent;
            var record = new OrderRecord { Id = nextId++, CustomerId = account.Id, Status = 1, Amount = intent.Amount, IntentId = intent.Id, Order = order };
            order["Id"] = record.Id;
            Orders.Add(record);
            return Ok(new JsonObject { ["ClientSecret"] = intent.Secret, ["IntentId"] = intent.Id, ["OrderId"] = record.Id });
        }

        static IResult StripeError(int status, string type, string code, string message)
            => Results.Json(new JsonObject { ["error"] = new JsonObject { ["type"] = type, ["code"] = code, ["message"] = message } }, statusCode: status);

        static bool Luhn(string number)
        {
            if (number.Length < 12 || !number.All(char.IsDigit))
                return false;
            int sum = 0;
            for (int i = 0; i < number.Length; i++)
            {
                int digit = number[number.Length - 1 - i] - '0';
                if (i % 2 == 1 && (digit *= 2) > 9)
                    digit -= 9;
                sum += digit;
            }
            return sum % 10 == 0;
        }

        void MapStripe(WebApplication app)
        {
            app.Use(async (context, next) =>
            {
                // Any non-empty key is accepted here, whereas Stripe answers 401 to a key it does
                // not know.
                if (context.Request.Path.StartsWithSegments("/v1") && context.Request.Headers.Authorization.ToString().Replace("Bearer", "").Trim() == "")
                    await StripeError(401, "invalid_request_error", "api_key_missing", "You did not provide an API key.").ExecuteAsync(context);
                else
                    await next();
            });

            app.MapPost("/v1/payment_methods", async context =>
            {
                var form = await context.Request.ReadFormAsync();
                var number = form["card[number]"].ToString().Replace(" ", "").Replace("-", "");
                int.TryParse(form["card[exp_month]"], out int month);
                int.TryParse(form["card[exp_year]"], out int year);
                if (year < 100)
                    year += 2000;
                var cvc = form["card[cvc]"].ToString();
                IResult result;
                // Any Luhn-valid number of at least 12 digits is accepted here, whereas Stripe's
                // test card numbers also select outcomes such as a decline.
                if (!Luhn(number))
                    result = StripeError(402, "card_error", "incorrect_number", "Your card number is incorrect.");
                else if (month < 1 || month > 12 || new DateTime(year, month, 1).AddMonths(1) <= DateTime.Today)
                    result = StripeError(402, "card_error", "invalid_expiry_year", "Your card's expiration date is invalid.");
                else if (cvc.Length < 3 || cvc.Length > 4 || !cvc.All(char.IsDigit))
                    result = StripeError(402, "card_error", "invalid_cvc", "Your card's security code is invalid.");
                else
                {
                    var id = "pm_" + NewToken();
                    paymentMethods.Add(id);
                    // The card object holds only last4 and the expiry here; Stripe's payment
                    // method also carries brand, funding, country and other card details.
                    result = Results.Json(new JsonObject
                    {
                        ["id"] = id,
                        ["object"] = "payment_method",
                        ["type"] = "card",
                        ["card"] = new JsonObject { ["last4"] = number.Substring(number.Length - 4), ["exp_month"] = month, ["exp_year"] = year },
                        ["livemode"] = false,
                    });
                }
                await result.ExecuteAsync(context);
            });

            app.MapPost("/v1/payment_intents/{id}/confirm", async (HttpContext context, string id) =>
            {
                var form = await context.Request.ReadFormAsync();
                if (!intents.TryGetValue(id, out var intent) || form["client_secret"] != intent.Secret)
                    return StripeError(404, "invalid_request_error", "resource_missing", "No such payment_intent: " + id);
                if (!paymentMethods.Contains(form["payment_method"].ToString()))
                    return StripeError(400, "invalid_request_error", "resource_missing", "No such PaymentMethod: " + form["payment_method"]);
                // A confirm with a known secret and payment method always succeeds here, whereas
                // Stripe can decline the card or return requires_action with a next_action for
                // customer authentication.
                intent.Status = "succeeded";
                return Results.Json(new JsonObject
                {
                    ["id"] = intent.Id,
                    ["object"] = "payment_intent",
                    ["amount"] = intent.Amount,
                    ["currency"] = "chf",
                    ["status"] = intent.Status,
                    ["client_secret"] = intent.Secret,
                    ["payment_method"] = form["payment_method"].ToString(),
                    ["next_action"] = null,
                    ["livemode"] = false,
                });
            });
        }
    }
}
