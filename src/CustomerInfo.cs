/*
 * Models a business customer, builds one from the GUS search service by tax id, and syncs
 * customers with a REST server. GetByNip normalizes the tax id and logs in to the GUS SOAP service
 * to get a session id. It attaches that id as an HTTP header through the current operation
 * context, runs a search by NIP and hands the returned XML to ParseGusString. sendCustomer and
 * getList talk to /customers with a new RestClient per call, as the article and group classes do.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class CustomerInfo
    {

        // dane kontrahenta dla platnika VAT lub dla instytucji
        public string _id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string taxid { get; set; }
        public string phone { get; set; }
        public string mail { get; set; }
        public AddressInfo address { get; set; }

        // dla firm
        public bool company { get; set; }

        // kontrahent dostępny dla modułu cateringu (np. przypisywane do dokumentów cateringowych)
        public bool catering { get; set; }

        // id z bazy docelowej
        public int remote_id { get; set; }


        public static async Task<CustomerInfo> GetByNip(string Taxid)
        {
            try
            {
                // Dashes and spaces are stripped, so "123-456-78-90" is sent as
                // "1234567890". A null argument throws here and also ends in null.
                Taxid = Taxid.Replace("-", "").Replace(" ", "").Trim();

                var gus = new GUS.UslugaBIRzewnPublClient();

                // Zaloguj returns the session id that the search request must carry, and a new
                // login happens on every lookup.
                var sid = gus.Zaloguj("YOUR_GUS_API_KEY");

                // The scope makes OperationContext.Current refer to this client's channel. It has
                // to exist before OperationContext.Current is used below, so the header travels
                // with the following search call.
                new System.ServiceModel.OperationContextScope(gus.InnerChannel);

                var httpRequestProperty = new HttpRequestMessageProperty();
                httpRequestProperty.Headers.Add("sid", sid);

                // Registering the property under HttpRequestMessageProperty.Name is what places
                // sid among the HTTP headers of the outgoing SOAP request.
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;

                var result = await gus.DaneSzukajPodmiotyAsync(new GUS.ParametryWyszukiwania() { Nip = Taxid });

                return CustomerInfo.ParseGusString(result.DaneSzukajPodmiotyResult);

            }
            catch (Exception e)
            {
            }

            // Reached only after an exception, which is swallowed, so callers get null both for a
            // failed lookup and for a reply ParseGusString could not read.
            return null;


        }

        /// <summary>
        /// Reads the first root/dane element of the XML. Invalid XML makes LoadXml throw. A missing
        /// element makes its indexer return null and the InnerText access throw. In every such case
        /// the method returns null rather than a partly filled customer.
        /// </summary>
        public static CustomerInfo ParseGusString(string GusXML)
        {
            var customer = new CustomerInfo();
            try
            {
                // loading XML 
                XmlDocument myDoc = new XmlDocument();
                // With XmlResolver set to null, loading does not fetch external resources that the
                // document refers to.
                myDoc.XmlResolver = null;
                myDoc.LoadXml(GusXML);

                // masz do dyspozycji:  root -> dane -> {Nazwa, Ulica, NrNieruchomosci, NrLokalu, Miejscowosc, KodPocztowy, Wojewodztwo, Powiat, Gminaa, Typ , SilosID}
                var dane = myDoc["root"]["dane"];

                customer.name = dane["Nazwa"].InnerText;
                customer.address = new AddressInfo();
                customer.address.street = dane["Ulica"].InnerText;
                customer.address.number = dane["NrNieruchomosci"].InnerText;
                customer.address.local = dane["NrLokalu"].InnerText;
                customer.address.city = dane["Miejscowosc"].InnerText;
                customer.address.zip = dane["KodPocztowy"].InnerText;
                // The tax id comes from the reply, not from the argument passed to GetByNip.
                customer.taxid = dane["Nip"].InnerText;


                return customer;
            }
            catch (Exception e)
            {

            }

            return null;

        }



        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public CustomerInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<CustomerInfo>(jsonString);
        }

        /// <summary>
        /// Returns null when the reply cannot be deserialized into a list. No try block guards this
        /// call.
        /// </summary>
        static public List<CustomerInfo> getList(String server)
        {
            RestClient client = new RestClient(server);



            IRestRequest request = new RestRequest("/customers", Method.GET);
            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            IRestResponse<List<CustomerInfo>> response = client.Execute<List<CustomerInfo>>(request);

            return response.Data;
        }
        /// <summary>
        /// After a POST it returns the new _id from the reply; after a PATCH it returns the
        /// customer's existing id. Any exception yields null, including a reply that failed to
        /// deserialize, because response.ToJsonString() then throws.
        /// </summary>
        static public string sendCustomer(CustomerInfo customer, String server)
        {
            RestClient client = new RestClient(server);

            bool newCustomer = false;

            IRestRequest request = null;

            // An empty id is treated like null, so the customer is created with a POST.
            if (customer._id != null && customer._id != "")
            {
                request = new RestRequest("/customers/" + customer._id, Method.PATCH);
                newCustomer = false;
            }
            else
            {
                request = new RestRequest("/customers", Method.POST);
                newCustomer = true;
            }

            request.RequestFormat = DataFormat.Json;
            request.AddBody(customer);

            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            try
            {
                CustomerInfo response = client.Execute<CustomerInfo>(request).Data;
                Trace.WriteLine("Otrzymałem odpowiedź " + response.ToJsonString(), "iPosLib");

                if (newCustomer)
                    return response._id;
                else
                    return customer._id;


            }
            catch (Exception e)
            {
                Trace.WriteLine("Wystąpił błąd: " + e, "iPosLib");
                return null;
            }

        }


    }
}
