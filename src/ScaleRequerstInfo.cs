/*
 * A scale reading message: which print server and POS it concerns, the scale number and the
 * weighed value, round-tripped as JSON with Newtonsoft.
 */
using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ScaleRequerstInfo
    {
        public string print_serwer { get; set; }
        public string posid { get; set; }
        public int scale_numebr { get; set; }
        /// <summary>
        /// scale_value is decimal, so the reading keeps its exact decimal digits through
        /// serialization.
        /// </summary>
        public decimal scale_value { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ScaleRequerstInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ScaleRequerstInfo>(jsonString);
        }


    }
}
