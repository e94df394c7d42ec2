/*
 * Models an operator account with role flags, exchanged as JSON. sendWaiter creates an operator by
 * POST /operators when _id is empty and updates one by PUT /operators/{_id} otherwise. It returns
 * the _id from the server's response, and null when the response body is empty, cannot be read or
 * an exception is raised.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization.Json;

using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class WaiterInfo
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string color { get; set; }
        public string card { get; set; }
        /// <summary>
        /// OptOut serialization writes every public property, passwd and card included, into
        /// ToJsonString output and request bodies.
        /// </summary>
        public string passwd { get; set; }
        public int number { get; set; }
        /// <summary>
        /// waiter, manager, kitchen, admin and seeothers are independent flags, so one operator can
        /// hold several roles at once.
        /// </summary>
        public bool waiter { get; set; }
        public bool manager { get; set; }
        public bool kitchen { get; set; }
        public bool admin { get; set; }
        public bool seeothers { get; set; }
        public int remote_id { get; set; }



        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static WaiterInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<WaiterInfo>(jsonString);
        }



        public static string sendWaiter(WaiterInfo waiter, string server)
        {
            RestClient lClient = new RestClient(server);

            IRestRequest lRequest;

            // Null and empty string both count as "not yet stored" and lead to a POST.
            if (waiter._id != null && waiter._id != "")
            {

                lRequest = new RestRequest("/operators/" + waiter._id);
                lRequest.Method = Method.PUT;
            }
            else
            {
                lRequest = new RestRequest("/operators");
                lRequest.Method = Method.POST;
            }

            // The format is set before AddBody, which serializes according to the current
            // RequestFormat.
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddBody(waiter);

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

            try
            {

                var response = lClient.Execute<WaiterInfo>(lRequest);
                WaiterInfo lRespWaiter = response.Data;

                // An empty or unreadable body leaves Data null. That is logged and reported as
                // null, not thrown.
                if (lRespWaiter == null)
                {
                    System.Diagnostics.Trace.WriteLine("Wystąpił jakiś błąd, pusta odpowiedź ", "iPosLib");
                    return null;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Otrzymałem odpowiedź " + lRespWaiter._id, "iPosLib");
                    // The id is taken from the response on both create and update, so an update
                    // reply without _id gives null.
                    return lRespWaiter._id;
                }
            }
            catch (Exception lError)
            {
                System.Diagnostics.Trace.WriteLine("Wystąpił błąd: " + lError, "iPosLib");
                return null;
            }
        }

    }



}
