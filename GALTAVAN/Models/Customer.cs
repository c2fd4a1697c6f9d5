/*
 * A plain holder for one customer's account details, with settable properties and no logic. The
 * country is kept as a code rather than a name.
 */
namespace GALTAVAN.Models
{
    public class Customer
    {
        public int cus_id { get; set; }
        public string cus_name { get; set; }
        public string cus_firstname { get; set; }
        public string cus_address { get; set; }
        public string cus_npa { get; set; }
        public string cus_city { get; set; }
        public string cus_email { get; set; }
        public string cus_phone { get; set; }
        public string cus_countrycode { get; set; }

    }
}
