/*
 * Per-shift summary held in ReportDocInfo.resoult. It carries document and line counts (open,
 * closed, storno, unprinted), money totals as doubles, and three ReportLine lists for types,
 * payments and definitions. OptOut serialization writes every public property.
 */
using System.Collections.Generic;

using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ShiftReport
    {
        public string shift { get; set; }
        public string print_serwer { get; set; }
        public string waiter { get; set; }
        public double total { get; set; }
        public double discount { get; set; }
        public double openValue { get; set; }
        public int count { get; set; }
        public int open { get; set; }
        public int closed { get; set; }
        public int storno { get; set; }
        public int lines { get; set; }
        public int stornolines { get; set; }
        public int unprinted { get; set; }

        /// <summary>
        /// These lists stay null after deserializing a body that lacks them, so readers must check
        /// before iterating.
        /// </summary>
        public List<ReportLine> types { get; set; }
        public List<ReportLine> payment { get; set; }
        public List<ReportLine> definitions { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ShiftReport Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ShiftReport>(jsonString);
        }
    }
}
