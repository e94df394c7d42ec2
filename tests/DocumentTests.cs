/*
 * These tests check how DocInfo derives and parses dates, and how LineInfo reads and orders
 * document and order lines. Lines are posted straight to /lines through the fixture's HttpClient.
 * They are then read back through LineInfo by document id or by order id and sorted with the
 * CompareTo order that the last test pins down.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Xunit;

namespace iPosLib.Tests
{
    /// <summary>
    /// Dates of sales documents, and the lines of documents and orders in their order.
    /// </summary>
    [Collection("stub")]
    public class DocumentTests
    {
        private readonly StubServer stub;

        public DocumentTests(StubServer stub)
        {
            this.stub = stub;
        }

        [Fact]
        public void DocumentDateComesFromItsFieldsOrFromTheShift()
        {
            // The explicit year, month and day fields take precedence: the shift says 2020-01-01,
            // yet the result is 2024-03-09.
            Assert.Equal(new DateTime(2024, 3, 9), new DocInfo { year = 2024, month = 3, dayofmonth = 9, shift = "20200101" }.GetDate());
            // Without date fields the date comes from the shift's leading yyyyMMdd digits, and the
            // trailing "A" is ignored.
            Assert.Equal(new DateTime(2024, 1, 5), new DocInfo { shift = "20240105A" }.GetDate());
            // A shift too short for a full date throws, and any exception type passes.
            Assert.ThrowsAny<Exception>(() => new DocInfo { shift = "2024" }.GetDate());
        }

        [Fact]
        public void DateFromJsNeedsMillisecondsAndAZone()
        {
            var expected = DateTime.Parse("2020-01-02T03:04:05.678Z", CultureInfo.InvariantCulture, DateTimeStyles.None);
            Assert.Equal(expected, DocInfo.getDtFromJS("2020-01-02T03:04:05.678Z"));
            // Both a timestamp without milliseconds and null give DateTime.MinValue rather than an
            // exception.
            Assert.Equal(DateTime.MinValue, DocInfo.getDtFromJS("2020-01-02T03:04:05Z"));
            Assert.Equal(DateTime.MinValue, DocInfo.getDtFromJS(null));
        }

        [Fact]
        public async Task LinesOfADocumentAndOfAnOrderAreReadBackAndSorted()
        {
            // GUID suffixes keep these ids unique on the server, which is shared across the run.
            var doc = "doc-" + Guid.NewGuid();
            var order = "order-" + Guid.NewGuid();
            // The "other" line belongs to a different document and must not be returned. Only
            // "Herbata" carries the order id.
            foreach (var line in new[]
            {
                new LineInfo { document_id = doc, article_id = "b", lp = 1, name = "Kawa" },
                new LineInfo { document_id = doc, article_id = "a", lp = 2, name = "Herbata", order_id = order },
                new LineInfo { document_id = doc, article_id = "a", lp = 1, name = "Sok" },
                new LineInfo { document_id = "other", article_id = "a", lp = 0 },
            })
            {
                (await stub.Http.PostAsJsonAsync("/lines", line)).EnsureSuccessStatusCode();
            }

            var lines = LineInfo.getListForDocument(stub.Address, doc);
            // The sort uses CompareTo: article "a" comes before "b", then lp orders Sok (a,1)
            // before Herbata (a,2), and Kawa (b,1) comes last.
            lines.Sort();
            Assert.Equal(new[] { "Sok", "Herbata", "Kawa" }, lines.Select(l => l.name));
            Assert.Equal("Herbata", LineInfo.getListForOrder(stub.Address, order).Single().name);
        }

        [Fact]
        public void LinesCompareByArticleThenLpThenServeOrderThenId()
        {
            // Each comparison below differs from this line in one key only, starting with the
            // first key where the values differ.
            var line = new LineInfo { article_id = "a", lp = 2, serve_order = 1, _id = "m" };

            // The article decides first, even though this line's lp is higher.
            Assert.True(line.CompareTo(new LineInfo { article_id = "b", lp = 1, serve_order = 0, _id = "a" }) < 0);
            Assert.True(line.CompareTo(new LineInfo { article_id = "a", lp = 3, serve_order = 0, _id = "a" }) < 0);
            Assert.True(line.CompareTo(new LineInfo { article_id = "a", lp = 2, serve_order = 2, _id = "a" }) < 0);
            Assert.True(line.CompareTo(new LineInfo { article_id = "a", lp = 2, serve_order = 1, _id = "z" }) < 0);
            // When all four keys match, the result is 0.
            Assert.Equal(0, line.CompareTo(new LineInfo { article_id = "a", lp = 2, serve_order = 1, _id = "m" }));
        }
    }
}
