/*
 * Models one line of a document or order as JSON exchanged with a REST server, and orders lines
 * for sorting. ToJsonString and Deserialize round-trip a single line with Newtonsoft.
 * getListForDocument and getListForOrder each build a fresh RestClient and GET a list of lines;
 * only the document variant re-parses the body when RestSharp's own deserializer gives nothing.
 * CompareTo sorts by article, then position, then serve order, then id.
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
    public class LineInfo : System.IComparable<LineInfo>
    {
        public string _id { get; set; }
        public int lp { get; set; }
        public string document_id { get; set; }
        public string article_id { get; set; }
        public string name { get; set; }
        public double quantity { get; set; }
        public decimal price { get; set; }
        public decimal orginal_price { get; set; }
        public decimal tax { get; set; }
        public int printer { get; set; }
        public int status { get; set; }
        public bool storno { get; set; }
        public string storno_id { get; set; }
        public string um { get; set; }
        public decimal value { get; set; }
        public string order_id { get; set; }
        public string modTS { get; set; }
        public int article_remote_id { get; set; }
        public string article_group { get; set; }
        public string shift { get; set; }
        public int serve_order { get; set; }
        public string remote_id { get; set; }
        public string description { get; set; }
        public bool ispackage { get; set; }
        public string package_id { get; set; }

        /// <summary>
        /// serve_order is set to 0 here so a line built in code starts in the first serving round.
        /// </summary>
        public LineInfo()
        {
            this.serve_order = 0;
        }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static LineInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<LineInfo>(jsonString);
        }

        /// <summary>
        /// Fetches the lines of a document. If RestSharp's own deserializer yields no data, the raw
        /// body is parsed again with Newtonsoft; an empty body, or one that is not JSON, gives null.
        /// </summary>
        public static List<LineInfo> getListForDocument(string server, string doc_id)
        {
            RestClient lClient = new RestClient(server);
            RestRequest lRequest = new RestRequest("/docs/" + doc_id + "/lines");
            lRequest.Method = Method.GET;


            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");


            // Execute reports failures through the response rather than by throwing, so a failed
            // call or an unreadable body leaves Data null and falls through to the check below.
            var response = lClient.Execute<List<LineInfo>>(lRequest);

            List<LineInfo> lines = response.Data;

            if (lines == null)
            {
                try
                {
                    lines = JsonConvert.DeserializeObject<List<LineInfo>>(response.Content);
                }
                catch (Exception)
                {
                }
            }

            return lines;
        }

        public static List<LineInfo> getListForOrder(string server, string order_id)
        {
            RestClient lClient = new RestClient(server);
            RestRequest lRequest = new RestRequest("/orders/" + order_id + "/lines");
            lRequest.Method = Method.GET;


            System.Diagnostics.Trace.WriteLine("Wysyłam request " + server + lRequest.Resource + "  Method: " + lRequest.Method.ToString(), "iPosLib");


            // There is no fallback parse here, so the caller gets null whenever RestSharp cannot
            // turn the body into a list.
            var response = lClient.Execute<List<LineInfo>>(lRequest);

            return response.Data;
        }


        /// <summary>
        /// Keys are compared in turn until one differs. For example, with article_id "A" on both
        /// lines and lp 1 against lp 2, the result is negative. article_id, and _id when it is
        /// reached, must be non-null on this instance, because CompareTo is called on them.
        /// </summary>
        public int CompareTo(LineInfo other)
        {
            var result = this.article_id.CompareTo(other.article_id);

            if (result == 0)
            {
                result = this.lp.CompareTo(other.lp);
            }

            if (result == 0)
            {
                result = this.serve_order.CompareTo(other.serve_order);
            }

            if (result == 0)
            {
                // _id is the last tiebreak, so two lines differ in order whenever their ids
                // differ, even if every other key matches.
                result = this._id.CompareTo(other._id);
            }

            return result;
        }

    }
}
