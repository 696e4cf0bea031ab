// Stand-in for the directory site: serves a search page of companies, 5 a page, and each company's
// JSON, from companies.json, on 127.0.0.1 at the port given as the argument.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Site
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var companies = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "companies.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                    Answer(context, companies);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context, JArray companies)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            string body = null, type = "application/json";
            if (path == "/search")
            {
                var keyword = request.QueryString["q"] ?? "";
                int page = int.Parse(request.QueryString["page"] ?? "1");
                var found = companies.Where(c => ((string)c["name"] + " " + (string)c["about"]).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0);
                var site = "http://" + request.Url.Authority;
                body = "<html><body>" + string.Concat(found.Skip((page - 1) * 5).Take(5).Select(c =>
                    $"<a class=\"lead\" data-id=\"{c["id"]}\" href=\"{site}/users/{c["id"]}\">{WebUtility.HtmlEncode((string)c["name"])}</a>")) + "</body></html>";
                type = "text/html";
            }
            else if (path.StartsWith("/api/users/"))
            {
                var company = companies.FirstOrDefault(c => (string)c["id"] == path.Substring("/api/users/".Length));
                if (company != null) body = new JObject { ["data"] = company }.ToString();
            }
            var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
