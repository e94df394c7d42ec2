using System;
using System.Threading.Tasks;
using iPosLib;

namespace iPosLib.Example
{
    /// <summary>
    /// Sends two articles to the server given as the argument, lists them, and looks a NIP up in
    /// the GUS registry that GUS_ADDRESS points at.
    /// </summary>
    class Program
    {
        static async Task Main(string[] args)
        {
            string server = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";

            ArticleInfo.sendArticle(new ArticleInfo { name = "Pierogi ruskie", price = 24.5m, tax = 8, um = "szt" }, server);
            ArticleInfo.sendArticle(new ArticleInfo { name = "Kompot", price = 7m, tax = 8, um = "szt" }, server);

            foreach (var article in ArticleInfo.getList(server))
            {
                Console.WriteLine(article._id + "  " + article.name + "  " + article.price);
            }

            var customer = await CustomerInfo.GetByNip("123-456-32-18");
            Console.WriteLine(customer == null ? "Nie znaleziono firmy" : customer.ToJsonString());
        }
    }
}
