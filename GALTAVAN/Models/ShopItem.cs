/*
 * Maps one product record from the server's JSON through the JsonProperty names. ShopCart splits a
 * list of these by Type into wines and cigars, orders them by Order then Title, and prices a
 * selection from the two tiers.
 */
using System;
using Newtonsoft.Json;

namespace GALTAVAN.Models
{
	public class ShopItem
	{
		/// <summary>
		/// The Type values SelectWine, SelectCigar and the list split compare against; any other
		/// value is ignored by all three.
		/// </summary>
		public const int TYPE_WINE = 0;
		public const int TYPE_CIGAR = 1;

		[JsonProperty("prod_id")]
		public int Id { get; set; }

		[JsonProperty("prod_type")]
		public int Type { get; set; }

		[JsonProperty("prod_title")]
		public string Title { get; set; }

		[JsonProperty("prod_description")]
		public string Description { get; set; }

		[JsonProperty("prod_image")]
		public string Image { get; set; }

		[JsonProperty("prod_quantity1")]
		public int Q1 { get; set; }

		/// <summary>
		/// ShopCart uses Price1 and Delivery1 when one unit is chosen, and Price2 and Delivery2 for
		/// any other quantity.
		/// </summary>
		[JsonProperty("prod_price1")]
		public float Price1 { get; set; }

		[JsonProperty("prod_delivery1")]
		public float Delivery1 { get; set; }

		[JsonProperty("prod_quantity2")]
		public int Q2 { get; set; }

		[JsonProperty("prod_price2")]
		public float Price2 { get; set; }

		[JsonProperty("prod_delivery2")]
		public float Delivery2 { get; set; }

		[JsonProperty("prod_active")]
		public bool Active { get; set; }

		/// <summary>
		/// Primary sort key of the shop lists, ahead of Title.
		/// </summary>
		[JsonProperty("prod_order")]
		public int Order { get; set; }

		[JsonProperty("prod_year")]
		public int Year { get; set; }

		[JsonProperty("prod_diameter")]
		public float Diameter { get; set; }

		[JsonProperty("prod_length")]
		public float Length { get; set; }

		[JsonProperty("prod_domain")]
		public string Domain { get; set; }

		[JsonProperty("prod_winetype")]
		public string WineType { get; set; }

		[JsonProperty("prod_bottle")]
		public string Bottle { get; set; }

		[JsonProperty("prod_country")]
		public string Country { get; set; }
	}
}
