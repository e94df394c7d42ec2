using Newtonsoft.Json;
using System.Collections.Generic;

namespace iPosLib
{
    /// <summary>
    /// Shift report print job, identified for printing by _id and print_serwer.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class FiscalReportInfo : IPrintable
    {
        public string _id { get; set; }

        // powiązany print server, dla którego wysyłane jest zlecenie druku
        public string print_serwer { get; set; }

        // powiązany numer zmiany
        public string shift { get; set; }

        // nagłówek wydruku raportu
        public string headline { get; set; }

        // symboliczy ID komputera z którego wystawiany jest dokument
        public string posid { get; set; }

        // powiązana grupa POS, dla której wystawiany jest dokument - co za punkt
        public string pos_group { get; set; }

        // kelner, po którym filtrowane są transakcje
        public string waiter { get; set; }

        // numer drukarki - może być ustawny 0 (domyślne urządzenie wydrukowe dla działającej aplikacji komputerowej)
        public int printer_number { get; set; }

        // kelner, dla którego wydrukowany jest raport
        public string report_waiter { get; set; }

        // lista artykułów i ich ilości
        public List<ReportArticleLine> articles { get; set; }

        // lista rozliczeń z godzin
        public List<ReportArticleLine> hours { get; set; }

        // raporty zmianowe (jest to lista, jeżeli filtr hour >0 raporty będą co najwyżej 2)
        public List<ShiftReport> reports;

        //ilość najlepszych produktów
        public int topArticles { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public FiscalReportInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<FiscalReportInfo>(jsonString);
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
