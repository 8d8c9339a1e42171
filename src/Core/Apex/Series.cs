/*
 * One named series of decimal values; type starts null and is then left out of the JSON.
 */
using Newtonsoft;
using Newtonsoft.Json;

namespace Peach.Dashboard.KPI.Core.Apex
{
    public class Series
    {
        public string name { get; set; }

        public decimal[] data { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? type { get; set; }

        public Series()
        {
            this.type = null;
        }
    }
}
