/*
 * Shapes for JSON results. Each carries a Success flag and an ErrorCode, and most derive from
 * JsonResult to add a payload such as product and country lists, addresses, orders, a customer or
 * payment intent data.
 */
using System.Collections.Generic;

namespace GALTAVAN.Models
{
    public class JsonResult
    {

        public bool Success { get; set; }
        public int ErrorCode { get; set; }

    }

    /// <summary>
    /// Repeats the two status fields instead of deriving from JsonResult, and adds the NewId value.
    /// </summary>
    public class JsonEditResult
    {

        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public int NewId { get; set; }

    }

    /// <summary>
    /// Also stands alone rather than deriving from JsonResult.
    /// </summary>
    public class AccountResult
    {

        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public Customer Customer { get; set; }

    }

    public class ListsResult : JsonResult
    {

        public List<ShopItem> Products { get; set; }
        public List<Country> Countries { get; set; }

    }

    public class JsonAddresses : JsonResult
    {

        public List<AddressBook> Addresses { get; set; }

    }

    public class JsonIntentResult : JsonResult
    {

        public string ClientSecret { get; set; }
        public string IntentId { get; set; }
        public int OrderId { get; set; }

    }

    public class JsonOrders : JsonResult
    {

        public List<Order> Orders { get; set; }

    }

    public class JsonModifyResult : JsonResult
    {

        public Customer Customer { get; set; }

    }

}
