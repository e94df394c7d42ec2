/*
 * Bundles a tax id with the POS id and print server it relates to, plus a nested CustomerInfo, and
 * round-trips the whole object through JSON. OptOut serialization includes every public property,
 * including the customer's nested address.
 */
using Newtonsoft.Json;
using System;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class CustomerRequestInfo
    {

        // powiązany print server, dla którego wysyłane jest zlecenie druku
        public string print_serwer { get; set; }

        // powiązane POS ID
        public string posid { get; set; }

        //NIP
        public string taxid { get; set; }

        public CustomerInfo Customer { get; set; }



        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public CustomerRequestInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<CustomerRequestInfo>(jsonString);
        }

    }
}
