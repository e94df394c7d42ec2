/*
 * Describes a print job for one article on a numbered printer handled by a print server. It
 * exposes the IPrintable accessors and round-trips itself through JSON.
 */
using Newtonsoft.Json;
using System;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ItemPrintInfo : IPrintable
    {
        // print serwer, dla którego drukują drukarki komorowe
        public string print_serwer { get; set; }

        // numer drukarki
        public int printer_number { get; set; }


        // artykuł do wydrukowania
        public ArticleInfo article { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public ItemPrintInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<ItemPrintInfo>(jsonString);
        }

        /// <summary>
        /// Uses the article's _id as the job id. With no article attached it returns the literal
        /// "none", so the result is null only when the article's own _id is null.
        /// </summary>
        public string getId()
        {
            if (article != null)
                return article._id;
            else
                return "none";
        }

        public string getPrintServer()
        {
            return print_serwer;
        }
    }
}
