// Stand-in, not the real servers: a small working replacement for the back-office REST server
// and for the GUS registry's SOAP service (BIR), so that iPosLib's tests and example can run here.
// Back office: JSON collections kept in memory, named by the first path segment.
// GUS registry: SOAP 1.2 with WS-Addressing; companies come from the made-up data file gus.xml.
// Start: dotnet run --project stubs -- --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using System.Xml.Linq;

var app = WebApplication.CreateBuilder(args).Build();

var collections = new ConcurrentDictionary<string, List<JsonObject>>();
List<JsonObject> Items(string c) => collections.GetOrAdd(c, _ => new List<JsonObject>());
JsonObject Find(string c, string id) => Items(c).FirstOrDefault(i => (string)i["_id"] == id);

app.MapGet("/{c}", (string c, HttpRequest req) =>
{
    lock (collections)
        return Results.Json(Items(c).Where(i => req.Query.All(q => i[q.Key]?.ToString() == q.Value)).ToList());
});
app.MapGet("/{c}/{id}", (string c, string id) =>
{
    lock (collections)
        return Find(c, id) is JsonObject item ? Results.Json(item) : Results.NotFound();
});
app.MapGet("/{c:regex(^(docs|orders)$)}/{id}/lines", (string c, string id) =>
{
    var key = c == "docs" ? "document_id" : "order_id";
    lock (collections)
        return Results.Json(Items("lines").Where(i => (string)i[key] == id).ToList());
});
app.MapPost("/{c}", (string c, JsonObject body) =>
{
    body["_id"] = Guid.NewGuid().ToString("N");
    lock (collections)
        Items(c).Add(body);
    return Results.Json(body);
});
app.MapMethods("/{c}/{id}", new[] { "PATCH" }, (string c, string id, JsonObject body) =>
{
    lock (collections)
    {
        if (Find(c, id) is not JsonObject item)
            return Results.NotFound();
        foreach (var field in body)
            item[field.Key] = field.Value?.DeepClone();
        return Results.Json(item);
    }
});
app.MapPut("/{c}/{id}", (string c, string id, JsonObject body) =>
{
    body["_id"] = id;
    lock (collections)
    {
        Items(c).RemoveAll(i => (string)i["_id"] == id);
        Items(c).Add(body);
    }
    return Results.Json(body);
});
app.MapDelete("/{c}/{id}", (string c, string id) =>
{
    lock (collections)
        Items(c).RemoveAll(i => (string)i["_id"] == id);
    return Results.Ok();
});

XNamespace soap = "http://www.w3.org/2003/05/soap-envelope", wsa = "http://www.w3.org/2005/08/addressing";
XNamespace bir = "http://CIS/BIR/PUBL/2014/07", birData = "http://CIS/BIR/PUBL/2014/07/DataContract";
var registry = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "gus.xml"));
var sessions = new ConcurrentDictionary<string, bool>();

app.MapPost("/wsBIR/UslugaBIRzewnPubl.svc", async (HttpRequest req) =>
{
    var envelope = await XDocument.LoadAsync(req.Body, LoadOptions.None, default);
    var action = (string)envelope.Descendants(wsa + "Action").First();
    var operation = action.Substring(action.LastIndexOf('/') + 1);
    string result;
    if (operation == "Zaloguj")
    {
        var key = (string)envelope.Descendants(bir + "pKluczUzytkownika").FirstOrDefault();
        // Any non-empty key opens a session in this stub, while the real registry's Zaloguj
        // returns an empty session id for a key it does not know.
        result = string.IsNullOrEmpty(key) ? "" : Guid.NewGuid().ToString("N");
        if (result != "")
            sessions[result] = true;
    }
    else if (operation == "DaneSzukajPodmioty")
    {
        // Only Nip is matched here, whereas the real service can also search by Regon and Krs.
        var nip = (string)envelope.Descendants(birData + "Nip").FirstOrDefault();
        var dane = sessions.ContainsKey(req.Headers["sid"].ToString())
            ? registry.Root.Elements("dane").FirstOrDefault(d => (string)d.Element("Nip") == nip)
            : null;
        result = dane == null ? "" : new XElement("root", dane).ToString(SaveOptions.DisableFormatting);
    }
    else
    {
        return Results.BadRequest();
    }
    var reply = new XElement(soap + "Envelope",
        new XAttribute(XNamespace.Xmlns + "s", soap), new XAttribute(XNamespace.Xmlns + "a", wsa),
        new XElement(soap + "Header",
            new XElement(wsa + "Action", action + "Response"),
            new XElement(wsa + "RelatesTo", (string)envelope.Descendants(wsa + "MessageID").FirstOrDefault())),
        new XElement(soap + "Body",
            new XElement(bir + (operation + "Response"), new XElement(bir + (operation + "Result"), result))));
    return Results.Text(reply.ToString(SaveOptions.DisableFormatting), "application/soap+xml; charset=utf-8");
});

app.Run();
