using Newtonsoft.Json;
using System;

namespace iPosLib
{
    /// <summary>
    /// Invoice line. totalTax and quantity are Double while tax is decimal, so their values pass
    /// through binary floating point.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class InvoiceLineInfo
    {
        public string _id { get; set; }

        // ID artykułu - aby ewntualnie podjąć ponowne działania bez konieczności wstawiania od początku
        public string article_id { get; set; }

        // łączny podatek
        public Double totalTax { get; set; }

        // pełna nazwa towaru/usługi 
        public string description { get; set; }

        // PKWIU towaru/usługi
        public string pkwiu { get; set; }

        // ilość
        public Double quantity { get; set; }

        // miara
        public string um { get; set; }

        // stawka VAT
        public decimal tax { get; set; }

        // id z bazy docelowej
        public int remote_id { get; set; }
        public int remote_number { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public InvoiceLineInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<InvoiceLineInfo>(jsonString);
        }

    }
}
