/*
 * Holds a postal address and converts it to and from JSON with Newtonsoft.Json. OptOut
 * serialization writes and reads every public property, including _id and remote_id. CustomerInfo
 * nests it as its address, and CustomerInfo.ParseGusString fills it from an XML reply.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class AddressInfo
    {
        // kod z portalu
        public string _id { get; set; }

        // ulica
        public string street { get; set; }

        // numer budynku
        public string number { get; set; }

        // numer lokalu
        public string local { get; set; }

        // kod pocztowy
        public string zip { get; set; }

        // miejscowość
        public string city { get; set; }
        public string remote_id { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public AddressInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<AddressInfo>(jsonString);
        }
    }
}
