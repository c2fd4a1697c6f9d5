using System;

namespace GALTAVAN
{
    public static class Constants
    {
        // The shop's server (setting GALTAVAN_SERVER) and its API
        public static string ServerUri => Environment.GetEnvironmentVariable("GALTAVAN_SERVER");
        /// <summary>
        /// When GALTAVAN_SERVER is unset, ServerUri is null and this is just "/api".
        /// </summary>
        public static string ApiUri => ServerUri + "/api";

        // Stripe: the API base (setting GALTAVAN_STRIPE, unset: Stripe's own) and the key
        public static string StripeApiBase => Environment.GetEnvironmentVariable("GALTAVAN_STRIPE");
        public static string StripeApiKey = "STRIPE_API_KEY_PLACEHOLDER";
    }
}

namespace GALTAVAN.Helper { }

namespace GALTAVAN.ExternalHelpers { }
