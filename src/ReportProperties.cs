/*
 * The posgroup and shift that a shift report covers, held in ReportDocInfo.properties, with
 * Newtonsoft JSON round-trip helpers.
 */
using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ReportProperties
    {
        public string posgroup { get; set; }
        public string shift { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ReportProperties Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ReportProperties>(jsonString);
        }
    }
}
