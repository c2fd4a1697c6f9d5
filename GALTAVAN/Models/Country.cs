/*
 * Describes one country read from JSON, mapping the cy_order, cy_code and cy_name keys onto
 * properties.
 */
using Newtonsoft.Json;

namespace GALTAVAN.Models
{
    public class Country
    {
        [JsonProperty("cy_order")]
        public int Order { get; set; }

        [JsonProperty("cy_code")]
        public string Code { get; set; }
        
        [JsonProperty("cy_name")]
        public string Name { get; set; }
    }
}
