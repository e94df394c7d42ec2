using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace iPosLib
{
    /// <summary>
    /// VAT invoice record printable through IPrintable. It links the source documents in docs and
    /// the buyer in customer.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class InvoiceInfo : IPrintable
    {
        public string _id { get; set; }

        // symboliczny numer komputera z którego wystawiany jest dokument
        public string posid { get; set; }

        // lista linii fakturowych, wyliczana wysyłce w formularzu
        public List<InvoiceLineInfo> lines;

        // powiązany print server, dla którego wysyłane jest zlecenie druku
        public string print_serwer { get; set; }

        // powiązana grupa POS, dla której wystawiany jest dokument - co za punkt
        public string pos_group { get; set; }

        // drukarka dokumetnowa, na której drukowana jest faktura
        public int printer { get; set; }

        // czy wydrukować fakturę
        public int copies { get; set; }

        // status dokumentu - zatwierdzony, wystawiony - wydrukowany
        public int status { get; set; }

        // rok wygenerowania faktury
        public int year { get; set; }

        // miesiąc wygenerowania faktury
        public int month { get; set; }

        // numer faktury
        public int number { get; set; }

        // numer zmiany wystawienia faktury
        public string shift { get; set; }

        // łączna wartość faktury
        public Decimal total { get; set; }

        // łączna netto
        public Decimal netto { get; set; }

        // łączny VAT
        public Decimal tax { get; set; }

        // opis faktury
        public string description { get; set; }

        // kelner, do którego przypisany jest dokument
        public WaiterInfo waiter { get; set; }

        // klient, do którego przypisany jest dokument
        public CustomerInfo customer { get; set; }

        // data i czas utworzenia
        public string createTS { get; set; }

        // data i czas modyfikacji
        public string modTS { get; set; }

        // data wystawiana dokumentu
        public DateTime invoice_date { get; set; }

        // symbol alfanumeryczny faktury
        public string signature { get; set; }

        // ilość wydruków
        public int print_count { get; set; }

        // wszystkie powiązane rachunki
        public List<DocInfo> docs { get; set; }

        // rodzaj płatności
        public PaymentInfo payment { get; set; }

        //rodzaje płatności
        public List<PaymentInfo> payments { get; set; }

        // czy wydrukować rabat
        public int print_doc { get; set; }

        // id z bazy docelowej
        public string remote_id { get; set; }

        /// <summary>
        /// Read-only, yet still serialized. Number 7, year 2020 and posid "K1" give "7/2020/K1". A
        /// null posid leaves a trailing slash.
        /// </summary>
        public string FullNumber { get { return number.ToString() + "/" + year.ToString() + "/" + posid; } }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public InvoiceInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<InvoiceInfo>(jsonString);
        }

        /// <summary>
        /// sciezka is appended as-is to /invoices. Returns null when the body cannot be
        /// deserialized.
        /// </summary>
        static public List<InvoiceInfo> getList(String server, String sciezka)
        {
            RestClient client = new RestClient(server);

            IRestRequest request = new RestRequest("/invoices" + sciezka, Method.GET);
            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            IRestResponse<List<InvoiceInfo>> response = client.Execute<List<InvoiceInfo>>(request);

            return response.Data;
        }

        /// <summary>
        /// PATCH when _id is set, otherwise POST. New invoices return the server's _id, updates
        /// return the caller's _id, and exceptions return null.
        /// </summary>
        static public string sendDocument(InvoiceInfo invoice, String server)
        {
            RestClient client = new RestClient(server);

            bool newInvoice = false;

            IRestRequest request = null;

            if (invoice._id != null && invoice._id != "")
            {
                request = new RestRequest("/invoices/" + invoice._id, Method.PATCH);
                newInvoice = false;
            }
            else
            {
                request = new RestRequest("/invoices", Method.POST);
                newInvoice = true;
            }

            request.RequestFormat = DataFormat.Json;
            request.AddBody(invoice);

            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            try
            {
                InvoiceInfo response = client.Execute<InvoiceInfo>(request).Data;
                Trace.WriteLine("Otrzymałem odpowiedź " + response.ToJsonString(), "iPosLib");

                if (newInvoice)
                    return response._id;
                else
                    return invoice._id;


            }
            catch (Exception e)
            {
                Trace.WriteLine("Wystąpił błąd: " + e, "iPosLib");
                return null;
            }
        }

        public string getId()
        {
            return _id;
        }

        public string getPrintServer()
        {
            return print_serwer;
        }



    }
}
