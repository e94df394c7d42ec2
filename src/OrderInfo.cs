/*
 * Models an order header exchanged as JSON with a REST server. It implements IPrintable through
 * getId and getPrintServer. typeInfo turns the numeric type and the matching table, customer or
 * worker object into a display label. getList fetches orders with GET. sendDocument chooses
 * between create and update by whether _id is set, and gives back the order's id, or null on any
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Runtime.Serialization.Json;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class OrderInfo: IPrintable
    {
        public string _id { get; set; }

        /// <summary>
        /// The numeric values are OPIS 0, TABLE 1, CUSTOMER 2 and WORKER 3. The type property
        /// stores one of them as an int and is compared by casting.
        /// </summary>
        public enum DocTypes
        {
            OPIS,
            TABLE,
            CUSTOMER,
            WORKER
        }

        public int printer { get; set; }
        public string posid { get; set; }
        public string print_serwer { get; set; }
        public string pos_group { get; set; }
        public string waiter_id { get; set; }
        public string waiter { get; set; }
        public bool storno { get; set; }
        public string document_id { get; set; }
        public string createTS { get; set; }
        public string shift { get; set; }
        public int status { get; set; }
        public string EAN { get; set; }
        public string description { get; set; }
        public int doc_number { get; set; }
        public int waiter_number { get; set; }
        public string summary { get; set; }
        public int  number { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        public string code { get; set; }
        public string color { get; set; }
        public int print_count { get; set; }
        public int type { get; set; }

        public TableInfo table { get; set; }
        public CustomerInfo customer { get; set; }
        public WorkerInfo worker { get; set; }
        public string remote_id { get; set; }

        


        /// <summary>
        /// Only TABLE, CUSTOMER and WORKER get a label. OPIS or any other number gives an empty
        /// string. When the nested object is null, only the prefix comes back: type 1 with table
        /// name "5" gives "Stolik: 5", while type 1 with no table gives "Stolik: ".
        /// </summary>
        public string typeInfo()
        {

            string result = "";
            if (this.type == (int)DocTypes.TABLE)
            {
                result = "Stolik: ";
                if (this.table != null)
                {
                    result += this.table.name;
                }
            }
            else if (this.type == (int)DocTypes.CUSTOMER)
            {
                result = "Dostawa: ";
                if (this.customer != null)
                {
                    // address?.street yields null when address is missing, and concatenation
                    // treats that as empty, so the label ends with the customer name followed by a
                    // space.
                    result += this.customer.name + " " + this.customer.address?.street;
                }
            }
            else if (this.type == (int)DocTypes.WORKER)
            {
                result = "Pracownik: ";
                if (this.worker != null)
                {
                    result += this.worker.name;
                }
            }

            return result;
        }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static OrderInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<OrderInfo>(jsonString);
        }

        public static List<OrderInfo> getList(string server, string sciezka)
        {

            RestClient lClient = new RestClient(server);
            // sciezka is appended directly after "/orders": "/123" gives /orders/123, and an empty
            // string gives /orders.
            RestRequest lRequest = new RestRequest("/orders" + sciezka);
            lRequest.Method = Method.GET;

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

          
            var response = lClient.Execute<List<OrderInfo>>(lRequest);

            return response.Data;
        }
        public static string sendDocument(OrderInfo order, string server)
        {
            RestClient lClient = new RestClient(server);

            bool isNew = false;

            IRestRequest lRequest;

            // A null or empty _id means the server has not stored the order yet, so it is created
            // by POST. Otherwise the order is replaced by PUT at its own URL.
            if (order._id != null && order._id != "")
            {
                lRequest = new RestRequest("/orders/" + order._id);
                lRequest.Method = Method.PUT;
                isNew = false;
            }
            else
            {
                lRequest = new RestRequest("/orders");
                lRequest.Method = Method.POST;
                isNew = true;

            }

            // RequestFormat is set before AddBody because AddBody serializes according to the
            // format in effect at that moment.
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddBody(order);

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

            try
            {

                // If Data is null, calling ToJsonString on it in the trace below throws. The catch
                // then turns that into a null return.
                var response = lClient.Execute<OrderInfo>(lRequest);
                OrderInfo lRespOrder = response.Data;

                System.Diagnostics.Trace.WriteLine("Otrzymałem odpowiedź " + lRespOrder.ToJsonString(), "iPosLib");

                // A POST returns the id the server assigned. A PUT returns the caller's own id,
                // whatever id the response carries.
                if (isNew)
                {
                    return lRespOrder._id;
                }
                else
                {
                    return order._id;
                }

            }
            catch (Exception lError)
            {
                // Every exception ends here and yields null, so callers must treat null as a
                // failed send.
                System.Diagnostics.Trace.WriteLine("Wystąpił błąd: " + lError, "iPosLib");
                return null;
            }
            

        }


        public string getId()
        {
            return this._id;
        }

        public string getPrintServer()
        {
            return this.print_serwer;
        }
    }
}
