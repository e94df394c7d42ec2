/*
 * Models a shift report document and its rows. ReportDocInfo carries totals, a list of ShiftReport
 * results and per-article ReportArticleLine items. ReportLine is the named value row that
 * ShiftReport lists use. getList fetches one report with GET, and sendReport stores it with PUT
 * and returns the id or null.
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
    public class ReportLine
    {
        public string _id { get; set; }
        public string name { get; set; }
        public double value { get; set; }
        public int count { get; set; }
        public double diff { get; set; }
        public double declaration { get; set; }
        public int remote_id { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ReportLine Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ReportLine>(jsonString);
        }
    }

    [JsonObject(MemberSerialization.OptOut)]
    public class ReportDocInfo
    {
        public string _id { get; set; }
        public string posgroup { get; set; }
        public DateTime ts { get; set; }
        public ReportProperties properties { get; set; }
        public string report_waiter { get; set; }
        /// <summary>
        /// resoult holds one ShiftReport per shift covered by the report.
        /// </summary>
        public List<ShiftReport> resoult { get; set; }
        public List<ReportArticleLine> items { get; set; }
        public int remote_id { get; set; }
        public string remote_number { get; set; }
        public decimal totalItems { get; set; }
        public decimal totalPayment { get; set; }
        public decimal totalReport { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ReportDocInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ReportDocInfo>(jsonString);
        }

       

        public string getId()
        {
            return this._id;
        }

            /// <summary>
            /// Despite the name, this reads the body as a single ReportDocInfo. Data is null when
            /// it does not fit that shape. sciezka is appended straight after "/shiftReports".
            /// </summary>
            public static ReportDocInfo getList(string server, string sciezka)
        {

            RestClient lClient = new RestClient(server);
            RestRequest lRequest = new RestRequest("/shiftReports" + sciezka);
            lRequest.Method = Method.GET;
            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");
            var response = lClient.Execute<ReportDocInfo>(lRequest);
            return response.Data;
        }
        public static string sendReport(ReportDocInfo document, string server)
        {
            RestClient lClient = new RestClient(server);

            bool isNew = false;

            IRestRequest lRequest;

            // Sending always uses PUT to /shiftReports/{_id}. With a null or empty _id the path
            // ends in a bare slash.
            lRequest = new RestRequest("/shiftReports/" + document._id);
            lRequest.Method = Method.PUT;
            isNew = false;

            lRequest.RequestFormat = DataFormat.Json;
            lRequest.AddBody(document);

            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");

            try
            {

                // A null Data makes the following trace call throw, and the catch then returns
                // null.
                var response = lClient.Execute<ReportDocInfo>(lRequest);
                ReportDocInfo lRespReport = response.Data;

                System.Diagnostics.Trace.WriteLine("Otrzymałem odpowiedź " + lRespReport.ToJsonString(), "iPosLib");

                if (isNew)
                {
                    return lRespReport._id;
                }
                else
                {
                    // The caller's own _id is what a successful send returns.
                    return document._id;
                }

            }
            catch (Exception lError)
            {
                // Any exception is logged and reported as null, so a non-null result means the
                // send went through.
                System.Diagnostics.Trace.WriteLine("Wystąpił błąd: " + lError, "iPosLib");
                return null;
            }


        }

    }

    /// <summary>
    /// Per-article totals for the report's items list: quantity and value summed over the article's
    /// lines, and its tax rate as a decimal.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class ReportArticleLine
    {
        public string _id { get; set; }
        public string name { get; set; }
        public double totalValue { get; set; }
        public double totalQuantity { get; set; }
        public int count { get; set; }
        public int lines { get; set; }
        public double value { get; set; }
        public int remote_id { get; set; }
        public decimal tax { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ReportArticleLine Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ReportArticleLine>(jsonString);
        }
    }

    
}
