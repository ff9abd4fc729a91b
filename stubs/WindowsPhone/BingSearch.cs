// Stand-in for the Bing Search API of the Windows Azure Marketplace, which is retired: an OData
// service on 127.0.0.1 that answers the Web, Image and Video queries from BingSearch.txt, and that
// the marketplace's address is routed to. The account key is not checked.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

class BingSearch : IWebRequestCreate
{
    private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
    private static readonly XNamespace Data = "http://schemas.microsoft.com/ado/2007/08/dataservices";
    private static HttpListener listener;
    private static string[][] entries;
    internal static string address;

    /// <summary>
    /// Starts the service once and routes the marketplace's address to it
    /// </summary>
    internal static void Start()
    {
        if (listener != null)
            return;
        entries = new StreamReader(typeof(BingSearch).Assembly.GetManifestResourceStream("BingSearch.txt")).ReadToEnd()
            .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split('|')).ToArray();
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        listener = new HttpListener();
        listener.Prefixes.Add(address + "/");
        listener.Start();
        WebRequest.RegisterPrefix("https://api.datamarket.azure.com/", new BingSearch());
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public WebRequest Create(Uri uri)
    {
        return WebRequest.CreateDefault(new Uri(address + uri.PathAndQuery));
    }

    /// <summary>
    /// Answers each query with a feed of the entries of its source (Web, Image or Video) whose
    /// title or description holds every word of Query
    /// </summary>
    private static void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string source = context.Request.Url.Segments.Last().TrimEnd('(', ')');
            string[] words = (context.Request.QueryString["Query"] ?? "").Trim('\'').Replace("''", "'")
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            XElement feed = new XElement(Atom + "feed", entries.Where(entry => entry[0] == source && words.Length > 0
                && words.All(word => (entry[1] + " " + entry[2]).IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(entry => Entry(source, entry)));
            byte[] body = Encoding.UTF8.GetBytes(feed.ToString());
            context.Response.ContentType = "application/atom+xml";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    private static XElement Entry(string source, string[] entry)
    {
        Guid id = Guid.NewGuid();
        return new XElement(Atom + "entry", new XElement(Atom + "id", address + "/" + source + "Result(guid'" + id + "')"),
            new XElement(Atom + "content", new XAttribute("type", "application/xml"),
                new XElement(XNamespace.Get(Data.NamespaceName + "/metadata") + "properties",
                    new XElement(Data + "ID", id), new XElement(Data + "Title", entry[1]),
                    source == "Web" ? new XElement(Data + "Description", entry[2]) : null,
                    new XElement(Data + (source == "Web" ? "Url" : "MediaUrl"), entry[3]))));
    }
}
