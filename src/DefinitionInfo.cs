using Newtonsoft.Json;
using RestSharp;
using System;

namespace iPosLib
{
    /// <summary>
    /// Document type definition. The flags steer how documents of this type are closed, printed and
    /// exported. Every public property is serialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class DefinitionInfo
    {

        public string _id { get; set; }

        // nazwa dokumentu
        public string name { get; set; }

        // opis
        public string description { get; set; }

        // symbol dokumentu (do druków)
        public string symbol { get; set; }

        // porządek oznaczający, wyniki na listach będą porządkowane wg. rosnących wartości
        public int order { get; set; }


        //kolory tła 
        public string color { get; set; }
        public string colorbg { get; set; }

        //czy raporty miesięczne maja uwzględniać ten dokument  
        public bool useInShiftReports { get; set; }

        // co do dokumentu przypisane jest Currentuser, uzupełniane na folderze i wyświetlane na dokumencie
        public bool showServeOrder { get; set; }

        // pokazywanie okna z opisem dokumentu
        public bool showDesc { get; set; }

        // pokazywanie okna z opisem linii
        public bool showLineDesc { get; set; }

        // czy dokument ma ezksportowany do ERP
        public bool exportToErp { get; set; }

        // automatyczne tworzenie płatności dla tego dokumentu
        public bool createPayment { get; set; }

        // tworzenie zamówienia (kuchnia) dla dokumentu
        public bool createOrders { get; set; }

        // szybkie zaksięgowanie dokumentu
        public bool fastPost { get; set; }

        // dokumet typu pre-paragon (nie zamyka dokumentu, ale wymusza wystawienie płatności i wydrukowanie dokumentu zamiast zamówień)
        public bool pre_receipt { get; set; }

        // uproszczona sprzedaż (eksport do Subiekta GT bez początkowej listy i danych kontrahenta)
        public bool simpleSell { get; set; }

        // jak ma działać domyślna opcja zamykania dokumentu - definicja - dokument z listą, - wydruki
        public int defaultCloseOption { get; set; }

        // jak ma się zachować dokument faktury - 0 - tylko wydruk 1 - pytanie czy zakończyc wydruki harcopy 2 - zamknij automatycznie
        public int invoiceCloseType { get; set; }

        // czy stan ma się zmieniać przy tym dokumencie - 0 = tak, 1 = nie
        public int stockDirection { get; set; }

        // czy dokument ma fukncjonować na takich zasadach, jak zamówienia w cateringu - bez rabatów, podziału na rabaty restauracji i catering .Dokument obsługiwany w module cateringu i w nagłówkuposiada tylko typ rabatu. Ogranicza się kolumna z kwotą rabatu i rabat liniowy
        public bool multiPrice { get; set; }

        // czy dokument umożliwia otwarcie cen w cenniku oznaczonym jako otwieranie tylko w wersji menadżerskiej. Jeżeli operator nie jest w trybie menadżera i wybrał cennik otwierany ręcznie zablokowane jest wpisanie i prezentacja zawartości pola Cena dla tej linii (pole w tedy wyszarzone). Opcja ma wpływ na funkcjonalność cateringu i by nie mogli wpisywać cen, ukrywającw cenniku opcje ustawienia ceny ręcznie . Użycie gdy na jednym punkcie używana jest wiele modułów, każdy Operator ma swój poziom
        public bool openPriceFormanager { get; set; }

        // czy ma się najpierw otworzyć dialog wyboru zamknięcia dokumentu , czy od razu dokument ma się zamknąc i wydrukować wszystko co wymaga wydrukowania bez zapytania o nic
        public bool showCloseBox { get; set; }

        // czy ma się wyświetlić okienko do wyboru rodzaju płatności, czy od razu dokument ma się wydrukować wszystko co wymaga wydrukowania bez zapytania o nic
        public bool showCloseOptions { get; set; }

        // czy ma być pokazane okienko do wyboru klienta podczas zamnykania rachunku
        public bool showTAXID { get; set; }

        // ustawienia wydruków 
        public int receipt_printer_number { get; set; }

        // wylogowywanie kelnera po wystawieniu dokumentu
        public bool logoutAfter { get; set; }

        public bool firstRunScreen { get; set; }

        public string print_serwer { get; set; }
        public int fiscal_printer_number { get; set; }
        public int print_copies { get; set; }
        public int remote_id { get; set; }
        public string banposids { get; set; }
        public string banposgroups { get; set; }

        /// <summary>
        /// Serializes all settings, including the zero and false defaults.
        /// </summary>
        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public DefinitionInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<DefinitionInfo>(jsonString);
        }
    }
}
