/*
 * These checks run without any server. IPrintable records must report their id and print server.
 * OrderInfo labels are checked for each DocTypes value. Reflection finds every type in the library
 * that has a public static Deserialize method, and each one must write a default instance as JSON
 * with exactly one property per member and read that JSON back as its own type.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace iPosLib.Tests
{
    /// <summary>
    /// What the print pipeline reads of a record, the labels of orders, and the JSON of every record.
    /// </summary>
    public class WireFormatTests
    {
        [Fact]
        public void PrintJobsGiveTheirIdAndPrintServer()
        {
            IPrintable[] jobs =
            {
                new DocInfo { _id = "d1", print_serwer = "ps" },
                new OrderInfo { _id = "o1", print_serwer = "ps" },
                new InvoiceInfo { _id = "i1", print_serwer = "ps" },
                new FiscalReportInfo { _id = "f1", print_serwer = "ps" },
                new ItemPrintInfo { article = new ArticleInfo { _id = "a1" }, print_serwer = "ps" },
            };
            Assert.Equal(new[] { "d1", "o1", "i1", "f1", "a1" }, jobs.Select(j => j.getId()));
            Assert.All(jobs, j => Assert.Equal("ps", j.getPrintServer()));
            // With no article, ItemPrintInfo reports the id "none".
            Assert.Equal("none", new ItemPrintInfo().getId());
        }

        [Fact]
        public void OrderLabelFollowsItsType()
        {
            var order = new OrderInfo
            {
                table = new TableInfo { name = "5" },
                customer = new CustomerInfo { name = "Jan", address = new AddressInfo { street = "Polna 1" } },
                worker = new WorkerInfo { name = "Ola" },
            };
            // GetValues lists the values in ascending order. One OrderInfo is reused, with its
            // type changed before each label is read.
            var labels = Enum.GetValues<OrderInfo.DocTypes>().Select(t => { order.type = (int)t; return order.typeInfo(); });

            // The first DocTypes value gives an empty label. Delivery joins the customer's name
            // and street.
            Assert.Equal(new[] { "", "Stolik: 5", "Dostawa: Jan Polna 1", "Pracownik: Ola" }, labels);
            // TABLE with no table set gives "Stolik: " with nothing after it.
            Assert.Equal("Stolik: ", new OrderInfo { type = (int)OrderInfo.DocTypes.TABLE }.typeInfo());
        }

        [Fact]
        public void EveryRecordWritesEachPublicMemberUnderItsNameAndReadsBackItsOwnType()
        {
            // Any type with a public static Deserialize is included automatically, and each one
            // needs a public parameterless constructor for Activator.CreateInstance.
            var records = typeof(IPrintable).Assembly.GetTypes()
                .Where(t => t.GetMethod("Deserialize", BindingFlags.Public | BindingFlags.Static) != null).ToList();
            // Guards against the filter matching nothing, which would make the loop pass without
            // checking anything.
            Assert.Contains(typeof(ShiftReport), records);

            foreach (var type in records)
            {
                var record = Activator.CreateInstance(type);
                var json = (string)type.GetMethod("ToJsonString").Invoke(record, null);
                // Public properties, public fields and non-public fields marked JsonProperty are
                // expected. Names are compared sorted, so the JSON names must equal the member
                // names exactly.
                var members = type.GetProperties().Select(p => p.Name)
                    .Concat(type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.IsPublic || f.IsDefined(typeof(JsonPropertyAttribute))).Select(f => f.Name));

                Assert.Equal(members.OrderBy(n => n), JObject.Parse(json).Properties().Select(p => p.Name).OrderBy(n => n));
                Assert.IsType(type, type.GetMethod("Deserialize").Invoke(null, new object[] { json }));
            }

            var modifier = new ArticleModyficatorInfo { article_id = "a1", isdefault = true, article_remote_id = 9 };
            // article_remote_id must survive a round trip with the value 9.
            Assert.Equal(9, ArticleModyficatorInfo.Deserialize(modifier.ToJsonString()).article_remote_id);
            var posIds = "{\"lines\":[{\"_id\":\"a1\",\"posid\":\"K1\"}]}";
            // For this one-line input, saveString with posid "K1" must reproduce the original JSON
            // exactly.
            Assert.Equal(posIds, PosIdInfo.Deserialize(posIds).saveString("x", "K1"));
        }
    }
}
