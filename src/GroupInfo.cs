/*
 * Models a product group, which carries a parentGroup string, and syncs groups with a REST server
 * at /groups. sendGroup uses PATCH for a group with an _id and POST otherwise, and returns the id
 * from the reply. deleteGroup sends DELETE only for groups with an id, and getList reads all
 * groups. Every call creates its own RestClient from the given base address.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class GroupInfo
    {
        public string _id { get; set; }
        public string name { get; set; }
        public string description { get; set; }

        // porządek oznaczający, wyniki na listach będą porządkowane wg. rosnących wartości
        public int order { get; set; }
        public string color { get; set; }
        public string colorbg { get; set; }
        public string picture { get; set; }
        // id z bazy docelowej
        public int remote_id { get; set; }

        public string banposids { get; set; }
        public string banposgroups { get; set; }

        public string parentGroup { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public GroupInfo Deserialize(String jsonString)
        {
            return JsonConvert.DeserializeObject<GroupInfo>(jsonString);
        }

        /// <summary>
        /// A null reply is checked explicitly. The ?. calls log an empty string instead of
        /// throwing, and the method then returns null. Any other exception is logged and also
        /// yields null.
        /// </summary>
        static public string sendGroup(GroupInfo group, String server)
        {
            RestClient client = new RestClient(server);


            IRestRequest request = null;

            // An empty string counts as no id, so the group is created with a POST.
            if (group._id != null && group._id != "")
            {
                request = new RestRequest("/groups/" + group._id, Method.PATCH);

            }
            else
            {
                request = new RestRequest("/groups", Method.POST);
            }

            request.RequestFormat = DataFormat.Json;
            request.AddBody(group);

            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            try
            {
                GroupInfo response = client.Execute<GroupInfo>(request).Data;
                Trace.WriteLine("Otrzymałem odpowiedź " + response?.ToJsonString(), "iPosLib");
                Console.WriteLine("Otrzymałem odpowiedź " + response?.ToJsonString());
                if (response == null)
                {
                    Trace.WriteLine("Wystąpił jakiś błąd, pusta odpowiedź ", "iPosLib");
                    return null;
                }

                return response._id;


            }
            catch (Exception e)
            {
                Trace.WriteLine("Wystąpił błąd: " + e, "iPosLib");
                Console.WriteLine("Wystąpił błąd: " + e);
                return null;
            }
        }

        static public void deleteGroup(GroupInfo group, String server)
        {
            RestClient client = new RestClient(server);


            IRestRequest request = null;

            if (group._id != null && group._id != "")
            {
                request = new RestRequest("/groups/" + group._id, Method.DELETE);

            }

            // Without an id no request is built, so nothing is sent to the server.
            if (request == null)
                return;

            request.RequestFormat = DataFormat.Json;

            // The DELETE reply is not inspected, so the caller is never told whether the delete
            // succeeded.
            client.Execute<GroupInfo>(request);


        }



        /// <summary>
        /// Returns null when the reply cannot be deserialized into a list. No try block guards this
        /// call.
        /// </summary>
        static public List<GroupInfo> getList(String server)
        {
            RestClient client = new RestClient(server);



            IRestRequest request = new RestRequest("/groups", Method.GET);
            Trace.WriteLine("Wysyłam request " + server + request.Resource + "  Method: " + request.Method, "iPosLib");

            IRestResponse<List<GroupInfo>> response = client.Execute<List<GroupInfo>>(request);

            return response.Data;
        }



    }
}
