using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Newtonsoft.Json;
using RestSharp;

namespace iPosLib
{
    /// <summary>
    /// Sales document record. As an IPrintable it exposes _id and print_serwer to the print
    /// pipeline.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class DocInfo : IPrintable
    {
        public string _id { get; set; }

        // symboliczy ID komputera z którego wystawiany jest dokument
        public string posid { get; set; }

        // powiązany print server, dla którego wysyłane jest zlecenie druku
        public string print_serwer { get; set; }

        // powiązana grupa POS, dla której wystawiany jest dokument - co za punkt
        public string pos_group { get; set; }

        // powiązana drukarka fiskalna furmatki
        public int fiscal_printer { get; set; }

        // powiązana drukarka dokumentowa
        public int doc_printer { get; set; }

        // liczba wystąpień na wydruku
        public int fiscal_count { get; set; }

        // liczba wystąpień harcopy na wydruku
        public int receipt_count { get; set; }

        // czy wysłano zlecenie druku na drukarkę fiskalną
        public bool fiscal_request { get; set; }

        // czy wysłano zlecenie druku paragonu
        public bool receipt_request { get; set; }

        // czy wysłano tworzenie zamówienie w punkcie obsługi
        public bool create_orders { get; set; }

        // status dokumentu - czy jest otwarty, czy zamknięty
        public int status { get; set; }

        // wyliczane pola z daty dokumentu - na podstawie tej daty przypisywany jest do odpowiedniego raportu zmiany
        public int year { get; set; }
        public int month { get; set; }
        public int dayofmonth { get; set; }
        public int dayofweek { get; set; }

        // suma wszystkich linii (Bilans)
        public decimal total { get; set; }

        // suma transakcji fiskalnych
        public decimal fiscalSum { get; set; }

        // pierwotna wartość dokumentu przed dodaniem faktury VAT
        public decimal orginal_total { get; set; }

        // numer zmiany
        public string shift { get; set; }

        // dodatkowy opis
        public string description { get; set; }

        // kod płatności
        public int closeOption { get; set; }

        // kelner - id i name w jednym
        public string waiter_id { get; set; }
        public string waiter { get; set; }

        // numer kelnera w miejscu zamknięcia dokumentu
        public int waiter_number { get; set; }

        // data i czas utworzenia
        public string createTS { get; set; }

        // data i czas modyfikacji
        public string modTS { get; set; }

        // data i czas zamknięcia dokumentu
        public string closeTS { get; set; }

        public string invoice_id { get; set; }
        public string invoice_number { get; set; }
        public decimal discount { get; set; }

        // rodzaj płatności
        public PaymentInfo payment { get; set; }

        //rodzaje płatności
        public List<PaymentInfo> payments { get; set; }

        // numer dokumentu
        public int number { get; set; }


        // kolor dokumentu na liście
        public string color { get; set; }

        // wydrukuj numer dokumentu
        public int print_doc { get; set; }

        // typ ceny
        public int price { get; set; }

        // typ dokumentu
        public int type { get; set; }

        // stolik, do którego przypisany tego dokumentu
        public TableInfo table { get; set; }

        // powiązany klient
        public CustomerInfo customer { get; set; }

        // powiązany pracownik
        public WorkerInfo worker { get; set; }


        // ilość linii w dokumencie
        public int linescount { get; set; }

        // ilość linii anulowania w dokumencie (na podstawie których przycięto ilość linii do podanej w rozliczeniu pracownika
        public int stornolinescount { get; set; }

        // id z bazy docelowej
        public int remote_id { get; set; }
        public string remote_number { get; set; }


        // stopka paragonu fiskalnego
        public string fiscal_footer { get; set; }

        // stopka paragonu harcopy
        public string receipt_footer { get; set; }

        // ilość kopii
        public int copies { get; set; }

        // NIP klienta
        public string TAXID { get; set; }

        public DefinitionInfo definition { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public DocInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<DocInfo>(jsonString);
        }

        /// <summary>
        /// Print jobs identify the document by its server _id.
        /// </summary>
        public string getId()
        {
            return _id;
        }

        public string getPrintServer()
        {
            return print_serwer;
        }

        /// <summary>
        /// Builds the date from year, month and dayofmonth. An impossible combination, such as
        /// month 0 left unset, throws inside DateTime. The date is then read from shift instead. If
        /// shift is also unusable, that exception reaches the caller.
        /// </summary>
        public DateTime GetDate()
        {
            DateTime date;
            date = DateTime.MinValue;
            try
            {
                date = new DateTime(year, month, dayofmonth);

            }
            catch (Exception e)
            {
                date = getFromShift(shift);
            }
            return date;
        }

        /// <summary>
        /// Reads shift as digits: characters 0-3 are the year, 4-5 the month and 6-7 the day. A
        /// shift shorter than 8 characters or not numeric there throws.
        /// </summary>
        static public DateTime getFromShift(string shift)
        {
            var year = Int32.Parse(shift.Substring(0, 4));
            var month = Int32.Parse(shift.Substring(4, 2));
            var day = Int32.Parse(shift.Substring(6, 2));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// sciezka is appended as-is to /docs, so a non-empty value must begin with "/" or "?".
        /// Returns null when the body cannot be deserialized.
        /// </summary>
        static public List<DocInfo> getList(String server, String sciezka)
        {
            RestClient client = new RestClient(server);



            IRestRequest request = new RestRequest("/docs" + sciezka, Method.GET);
            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            IRestResponse<List<DocInfo>> response = client.Execute<List<DocInfo>>(request);

            return response.Data;
        }

        /// <summary>
        /// PATCH when _id is set, otherwise POST. A new document gets the server's _id and an
        /// update returns the caller's _id. Exceptions return null.
        /// </summary>
        static public string sendDocument(DocInfo document, String server)
        {
            RestClient client = new RestClient(server);

            bool newDocument = false;

            IRestRequest request = null;

            if (document._id != null && document._id != "")
            {
                request = new RestRequest("/docs/" + document._id, Method.PATCH);
                newDocument = false;
            }
            else
            {
                request = new RestRequest("/docs", Method.POST);
                newDocument = true;
            }

            request.RequestFormat = DataFormat.Json;
            request.AddBody(document);

            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            try
            {
                DocInfo response = client.Execute<DocInfo>(request).Data;
                Trace.WriteLine("Otrzymałem odpowiedź " + response.ToJsonString(), "iPosLib");

                if (newDocument)
                    return response._id;
                else
                    return document._id;


            }
            catch (Exception e)
            {
                Trace.WriteLine("Wystąpił błąd: " + e, "iPosLib");
                return null;
            }



        }

        /// <summary>
        /// Accepts only the exact form with milliseconds and a zone, e.g.
        /// "2020-01-02T03:04:05.678Z". A "Z" or offset is converted to local time. Any other shape,
        /// or null, gives DateTime.MinValue.
        /// </summary>
        static public DateTime getDtFromJS(string TS)
        {
            var date = DateTime.MinValue;
            try
            {
                date = DateTime.ParseExact(TS, "yyyy-MM-ddTHH:mm:ss.fffK", CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            catch
            {

            }

            return date;
        }




    }
}
