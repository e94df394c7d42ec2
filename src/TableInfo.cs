/*
 * A table record, as nested in OrderInfo.table, whose name is what OrderInfo.typeInfo shows after
 * its table prefix.
 */
using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class TableInfo
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        /// <summary>
        /// places is the table's seat count, 0 when the JSON omits it.
        /// </summary>
        public int places { get; set; }
        public string remote_id { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static TableInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<TableInfo>(jsonString);
        }
    }
}
