/*
 * Models a payment method or payment entry exchanged as JSON with a REST server. sendPayment
 * creates it by POST /payments when _id is empty and updates it by PUT /payments/{_id} otherwise.
 * It always returns the _id found in the server's response, and null when the response is empty or
 * an exception occurs.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Diagnostics;

using RestSharp;

using Newtonsoft.Json;

namespace iPosLib
{
    [JsonObject(MemberSerialization.OptOut)]
    public class PaymentInfo
    {
        public string _id { get; set; }

        public string name { get; set; }
        public bool postponed { get; set; }
        public bool isDefault { get; set; }
        public bool isWorker { get; set; }
        public int remote_id { get; set; }
        public string accountNuber { get; set; }
        /// <summary>
        /// date is a DateTime; Newtonsoft writes it as an ISO 8601 string by default.
        /// </summary>
        public DateTime date { get; set; }

        public string hotel { get; set; }
        public string hotelReservationId { get; set; }
        public string hotelReservationNumber { get; set; }
        public string hotelName { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static PaymentInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<PaymentInfo>(jsonString);
        }

        public static string sendPayment(PaymentInfo payment, string server)
        {
            RestClient lClient = new RestClient(server);

            IRestRequest lRequest;

            if (payment._id != null && payment._id != "")
            {

                lRequest = new RestRequest("/payments/" + payment._id);
                lRequest.Method = Method.PUT;
            }
            else
            {
                lRequest = new RestRequest("/payments");
                lRequest.Method = Method.POST;
            }

            // The JSON format must be set before AddBody, which serializes according to the
            // current RequestFormat.
            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddBody(payment);

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

            try
            {

                var response = lClient.Execute<PaymentInfo>(lRequest);
                PaymentInfo lRespPayment = response.Data;

                // Data is null when the body is empty or cannot be read as a PaymentInfo. That
                // case is logged and reported as null, with no exception.
                if (lRespPayment == null)
                {
                    System.Diagnostics.Trace.WriteLine("Wystąpił jakiś błąd, pusta odpowiedź ", "iPosLib");
                    return null;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Otrzymałem odpowiedź " + lRespPayment.ToJsonString(), "iPosLib");
                    // Even on an update the id comes from the response, so a reply without _id
                    // gives null here.
                    return lRespPayment._id;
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
