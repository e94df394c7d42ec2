/*
 * Serializable list of pairs, each linking an _id to a posid, wrapped in PosIdInfo. Both classes
 * round-trip through Newtonsoft using their ToJsonString and Deserialize helpers.
 */
using System.Collections.Generic;

using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iPosLib
{
    /// <summary>
    /// lines is a private field; [JsonProperty] has it written and read all the same.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class PosIdInfo
    {
        [JsonProperty]
        List<PosIdInfoLine> lines;

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static PosIdInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<PosIdInfo>(jsonString);
        }

        public string saveString(string _id, string posid)
        {
            return this.ToJsonString();
        }


    }

    /// <summary>
    /// One entry of the lines list: a record id and the posid it maps to, with its own JSON
    /// helpers.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class PosIdInfoLine
    {
        public string _id { get; set; }
        public string posid { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static PosIdInfoLine Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<PosIdInfoLine>(jsonString);
        }




    }
}
