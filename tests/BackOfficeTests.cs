/*
 * These tests run iPosLib's record classes against the server that the shared StubServer fixture
 * starts. Most follow one pattern: send a new record, check that an id came back, change a field,
 * send again, and expect the same id and the change to show up in a list or a direct read. stubGet
 * reads stored JSON through the fixture's HttpClient and bypasses iPosLib. Two tests use loopback
 * ports where no HTTP server answers: one checks that a delete without an id opens no connection,
 * the other that send methods give null.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace iPosLib.Tests
{
    /// <summary>
    /// The records that the program creates, updates and lists on the back-office server.
    /// </summary>
    [Collection("stub")]
    public class BackOfficeTests
    {
        /// <summary>
        /// One instance serves every test class in the "stub" collection, so records made here stay
        /// on the server for the other tests in the run.
        /// </summary>
        private readonly StubServer stub;
        private readonly string server;

        public BackOfficeTests(StubServer stub)
        {
            this.stub = stub;
            server = stub.Address;
        }

        [Fact]
        public void ArticleIsCreatedUpdatedListedAndDeleted()
        {
            var article = new ArticleInfo { name = "Żurek", price = 18.5m, ean = new() { "5901234123457" } };
            // The id the server assigned is stored on the record, so the second send and the
            // delete below refer to that stored record.
            article._id = ArticleInfo.sendArticle(article, server);
            Assert.False(string.IsNullOrEmpty(article._id));

            article.price = 19.9m;
            // A second send of a record that already has an id is expected to return that same id,
            // not to create a new record.
            Assert.Equal(article._id, ArticleInfo.sendArticle(article, server));
            // Single also fails if the list shows the id more than once.
            var stored = ArticleInfo.getList(server).Single(a => a._id == article._id);
            Assert.Equal(19.9m, stored.price);
            // The ean list has to survive the round trip as a one-element list.
            Assert.Equal("5901234123457", stored.ean.Single());

            ArticleInfo.deleteArticle(article, server);
            Assert.DoesNotContain(ArticleInfo.getList(server), a => a._id == article._id);
        }

        [Fact]
        public async Task DeleteArticleWithoutIdSendsNothing()
        {
            // Port 0 lets the system pick a free port. The listener accepts connections but never
            // reads, so any connection attempt stays queued where Pending can see it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // deleteArticle is synchronous, so it runs on the thread pool and the wait below
                // can be bounded. Its _id is empty.
                var call = Task.Run(() => ArticleInfo.deleteArticle(new ArticleInfo { _id = "" }, "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port));
                // WhenAny returns whichever task ends first. If the delete still blocks after 5000
                // ms, the test fails instead of hanging.
                Assert.Same(call, await Task.WhenAny(call, Task.Delay(5000)));
                // Pending is true only if a client has connected and not been accepted. False
                // therefore means the delete never reached the port.
                Assert.False(listener.Pending());
            }
            finally
            {
                // Stopping in finally releases the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void GroupIsCreatedUpdatedListedAndDeleted()
        {
            var group = new GroupInfo { name = "Zupy", order = 1 };
            group._id = GroupInfo.sendGroup(group, server);
            Assert.False(string.IsNullOrEmpty(group._id));

            group.name = "Zupy dnia";
            Assert.Equal(group._id, GroupInfo.sendGroup(group, server));
            Assert.Equal("Zupy dnia", GroupInfo.getList(server).Single(g => g._id == group._id).name);

            GroupInfo.deleteGroup(group, server);
            Assert.DoesNotContain(GroupInfo.getList(server), g => g._id == group._id);
        }

        [Fact]
        public void CustomerIsCreatedUpdatedAndListed()
        {
            var customer = new CustomerInfo { name = "Jan Kowalski", address = new AddressInfo { city = "Gdańsk" } };
            customer._id = CustomerInfo.sendCustomer(customer, server);
            Assert.False(string.IsNullOrEmpty(customer._id));

            customer.phone = "500600700";
            Assert.Equal(customer._id, CustomerInfo.sendCustomer(customer, server));
            var stored = CustomerInfo.getList(server).Single(c => c._id == customer._id);
            Assert.Equal("500600700", stored.phone);
            Assert.Equal("Gdańsk", stored.address.city);
        }

        [Fact]
        public void DocumentIsCreatedUpdatedAndListedByPath()
        {
            var doc = new DocInfo { shift = "20240105A", total = 42.5m, status = 0 };
            doc._id = DocInfo.sendDocument(doc, server);
            Assert.False(string.IsNullOrEmpty(doc._id));

            doc.status = 7;
            Assert.Equal(doc._id, DocInfo.sendDocument(doc, server));
            // The second argument is a suffix for the documents address. Here a "/id" path is
            // expected to give exactly that one document in the list.
            Assert.Equal(42.5m, DocInfo.getList(server, "/" + doc._id).Single().total);
            // Single relies on no other test in the collection storing a document with status 7.
            // The stub's GET compares each query value with the field's text, so "?status=7"
            // matches the number 7.
            Assert.Equal(doc._id, DocInfo.getList(server, "?status=7").Single()._id);
        }

        [Fact]
        public void InvoiceIsCreatedUpdatedListedWithItsFullNumber()
        {
            var invoice = new InvoiceInfo { number = 7, year = 2020, posid = "K1", total = 123m };
            invoice._id = InvoiceInfo.sendDocument(invoice, server);
            Assert.False(string.IsNullOrEmpty(invoice._id));

            invoice.status = 2;
            Assert.Equal(invoice._id, InvoiceInfo.sendDocument(invoice, server));
            // An empty suffix lists every stored invoice.
            var stored = InvoiceInfo.getList(server, "").Single(i => i._id == invoice._id);
            Assert.Equal(2, stored.status);
            // FullNumber joins number, year and posid with slashes: 7, 2020 and "K1" give
            // "7/2020/K1".
            Assert.Equal("7/2020/K1", stored.FullNumber);
        }

        [Fact]
        public void OrderIsCreatedUpdatedAndListed()
        {
            var order = new OrderInfo { type = (int)OrderInfo.DocTypes.TABLE, table = new TableInfo { name = "5" } };
            order._id = OrderInfo.sendDocument(order, server);
            Assert.False(string.IsNullOrEmpty(order._id));

            order.status = 3;
            Assert.Equal(order._id, OrderInfo.sendDocument(order, server));
            var stored = OrderInfo.getList(server, "?status=3").Single(o => o._id == order._id);
            // For the TABLE type the label is "Stolik: " followed by the table's name.
            Assert.Equal("Stolik: 5", stored.typeInfo());
        }

        [Fact]
        public void PaymentIsCreatedAndUpdated()
        {
            var payment = new PaymentInfo { name = "Karta" };
            payment._id = PaymentInfo.sendPayment(payment, server);
            Assert.False(string.IsNullOrEmpty(payment._id));
            Assert.Equal(payment._id, PaymentInfo.sendPayment(payment, server));
        }

        [Fact]
        public void OperatorIsCreatedUpdatedAndReadBack()
        {
            var waiter = new WaiterInfo { name = "Ala", card = "C-17", number = 4, manager = true };
            waiter._id = WaiterInfo.sendWaiter(waiter, server);
            Assert.False(string.IsNullOrEmpty(waiter._id));
            Assert.Equal(waiter._id, WaiterInfo.sendWaiter(waiter, server));

            // The operator is read back as raw JSON from the server and parsed by
            // WaiterInfo.Deserialize, so the card and manager fields are checked end to end.
            var json = stubGet("/operators/" + waiter._id);
            var read = WaiterInfo.Deserialize(json);
            Assert.Equal("C-17", read.card);
            Assert.True(read.manager);
        }

        [Fact]
        public void WorkerIsCreatedAndUpdated()
        {
            var worker = new WorkerInfo { name = "Ola" };
            worker._id = WorkerInfo.sendWorker(worker, server);
            Assert.False(string.IsNullOrEmpty(worker._id));

            worker.name = "Ola K.";
            Assert.Equal(worker._id, WorkerInfo.sendWorker(worker, server));
            Assert.Equal("Ola K.", WorkerInfo.Deserialize(stubGet("/workers/" + worker._id)).name);
        }

        [Fact]
        public void ShiftReportIsStoredAndFetched()
        {
            // The report carries its own _id before it is sent, and sendReport is expected to
            // return that id unchanged.
            var report = new ReportDocInfo
            {
                _id = "shift-20240105",
                properties = new ReportProperties { shift = "20240105A" },
                resoult = new() { new ShiftReport { total = 310.5, count = 4 } },
            };
            Assert.Equal(report._id, ReportDocInfo.sendReport(report, server));

            // With a "/id" suffix, ReportDocInfo.getList returns a single report rather than a
            // list.
            var fetched = ReportDocInfo.getList(server, "/" + report._id);
            Assert.Equal("20240105A", fetched.properties.shift);
            Assert.Equal(310.5, fetched.resoult.Single().total);
        }

        [Fact]
        public void SendGivesNullWhenNoServerAnswers()
        {
            // FreePort gives a port that nothing listens on, so connections there are refused.
            var nobody = "http://127.0.0.1:" + StubServer.FreePort();
            // Each send method gives null when the connection fails instead of throwing.
            Assert.Null(WaiterInfo.sendWaiter(new WaiterInfo(), nobody));
            Assert.Null(PaymentInfo.sendPayment(new PaymentInfo { _id = "p1" }, nobody));
            Assert.Null(WorkerInfo.sendWorker(new WorkerInfo(), nobody));
        }

        private string stubGet(string path)
        {
            // Blocks on .Result. The relative path resolves against the fixture's BaseAddress.
            return stub.Http.GetStringAsync(path).Result;
        }
    }
}
