/*
 * A worker record, as nested in OrderInfo.worker and named by its typeInfo. sendWorker creates it
 * by POST /workers when _id is empty and updates it by PUT /workers/{_id} otherwise. On create it
 * returns the server-assigned id. On update it returns the caller's id, but only after the server
 * has answered with a readable worker. An empty response or any exception gives null.
 */
using System;
using System.Diagnostics;

using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class WorkerInfo
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int remote_id { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static WorkerInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<WorkerInfo>(jsonString);
        }


        public static string sendWorker(WorkerInfo worker, string server)
        {
            RestClient lClient = new RestClient(server);

            bool isNew = false;

            IRestRequest lRequest;

            // A null or empty _id marks a worker the server has not stored yet.
            if (worker._id != null && worker._id != "")
            {

                lRequest = new RestRequest("/workers/" + worker._id);
                lRequest.Method = Method.PUT;
                isNew = false;
            }
            else
            {
                lRequest = new RestRequest("/workers");
                lRequest.Method = Method.POST;
                isNew = true;

            }

            // RequestFormat must precede AddBody so the worker is serialized as JSON.
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddBody(worker);

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

            try
            {

                var response = lClient.Execute<WorkerInfo>(lRequest);
                WorkerInfo lRespWorker = response.Data;

                // The null check comes before the trace call, so an empty reply is reported as
                // null without throwing.
                if (lRespWorker == null)
                {
                    System.Diagnostics.Trace.WriteLine("Wystąpił jakiś błąd, pusta odpowiedź ", "iPosLib");
                    return  null;
                }

                System.Diagnostics.Trace.WriteLine("Otrzymałem odpowiedź " + lRespWorker.ToJsonString(), "iPosLib");

                // For example, a POST answered with {"_id":"w1"} returns "w1". A PUT for "w1"
                // returns "w1" whatever id the reply holds.
                if (isNew)
                {
                    return lRespWorker._id;
                }
                else
                {
                    return worker._id;
                }

            }
            catch (Exception lError)
            {
                // Network and deserialization exceptions are logged and turned into null, so
                // callers must test for null.
                System.Diagnostics.Trace.WriteLine("Wystąpił błąd: " + lError, "iPosLib");
                return null;
            }


        }





    }
}
