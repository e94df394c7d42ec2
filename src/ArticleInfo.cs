/*
 * Models a sale article and syncs it with a REST server through RestSharp. sendArticle uses PATCH
 * on /articles/{_id} when the article already has an id and POST on /articles otherwise. It sends
 * the article as a JSON body and returns the _id from the server's reply. deleteArticle sends
 * DELETE only for an article with an id, and getList fetches all articles. Each call builds a
 * fresh RestClient from the server base address, so no connection state is shared between calls.
 */
using System.Collections.Generic;
using System;
using RestSharp;
using Newtonsoft.Json;
using System.Diagnostics;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ArticleInfo
    {

        // id artykułu 
        public string _id { get; set; }

        // nazwa artykułu
        public string name { get; set; }

        // opis
        public string description { get; set; }

        // przedrostek bazowej grupy POS
        public string group { get; set; }

        // cena typowa
        public decimal price { get; set; }

        // cena alternatywna
        public Decimal price2 { get; set; }


        //jednostka miary
        public string um { get; set; }

        //lista kodów EAN
        public List<string> ean { get; set; }

        //stawka podatku 
        public decimal tax { get; set; }

        // domyśla drukarka
        public int printer { get; set; }

        public string color { get; set; }
        public string colorbg { get; set; }

        // data i czas ostatniej zmiany
        public string modTS { get; set; }

        // czy do artykułu wymagane jest wstawienie modyfikatora
        public bool promote { get; set; }

        public Boolean isservice { get; set; }
        public Boolean isinvoiceservice { get; set; }

        // czy ten artykuł jest traktowany jako jednostka usługi na fakturze
        public Boolean isdefaultinvoiceservice { get; set; }

        // PKWIU - oznaczenia statystyczne towarów i usług
        public string pkwiu { get; set; }

        // czy artykjuł ma wymagane podanie ceny
        public Boolean openprice { get; set; }

        // porządek oznaczający, wyniki na listach będą porządkowane wg. rosnących wartości
        public int order { get; set; }

        // typ drukarki komorowej wykorzystywanej w barze lub kuchni
        public int type { get; set; }

        // id z bazy docelowej
        public int remote_id { get; set; }

        public string banposids { get; set; }
        public string banposgroups { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public ArticleInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<ArticleInfo>(jsonString);
        }

        /// <summary>
        /// Returns null when anything in the try block throws. For example, if the reply body could
        /// not be deserialized, Data is null and response.ToJsonString() throws before the id is
        /// read.
        /// </summary>
        static public string sendArticle(ArticleInfo article, String server)
        {
            RestClient client = new RestClient(server);


            IRestRequest request = null;

            // An empty string counts as no id, so both null and "" lead to a POST that creates a
            // new article.
            if (article._id != null && article._id != "")
            {
                request = new RestRequest("/articles/" + article._id, Method.PATCH);

            }
            else
            {
                request = new RestRequest("/articles", Method.POST);
            }

            request.RequestFormat = DataFormat.Json;
            // AddBody serializes the article in the request's format, so RequestFormat has to be
            // set to JSON before this call.
            request.AddBody(article);

            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            try
            {
                ArticleInfo response = client.Execute<ArticleInfo>(request).Data;
                Trace.WriteLine("Otrzymałem odpowiedź " + response.ToJsonString(), "iPosLib");
                Console.WriteLine("Otrzymałem odpowiedź " + response.ToJsonString());
                // Returns the id from the reply even after a PATCH, whereas
                // CustomerInfo.sendCustomer returns the caller's own id in that case.
                return response._id;


            }
            catch (Exception e)
            {
                Trace.WriteLine("Wystąpił błąd: " + e, "iPosLib");
                Console.WriteLine("Wystąpił błąd: " + e);
                return null;
            }
        }

        static public void deleteArticle(ArticleInfo article, String server)
        {
            RestClient client = new RestClient(server);


            IRestRequest request = null;

            if (article._id != null && article._id != "")
            {
                request = new RestRequest("/articles/" + article._id, Method.DELETE);

            }

            // Without an id there is nothing to delete, so the method returns without contacting
            // the server. The DELETE reply is never inspected, so the caller gets no sign of a
            // failure.
            if (request == null)
                return;

            request.RequestFormat = DataFormat.Json;

            client.Execute<ArticleInfo>(request);


        }


        /// <summary>
        /// Returns the deserialized list, or null when the reply body cannot be turned into a list.
        /// No try block guards this call.
        /// </summary>
        static public List<ArticleInfo> getList(String server)
        {
            RestClient client = new RestClient(server);



            IRestRequest request = new RestRequest("/articles", Method.GET);
            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            IRestResponse<List<ArticleInfo>> response = client.Execute<List<ArticleInfo>>(request);

            return response.Data;
        }



    }
}
