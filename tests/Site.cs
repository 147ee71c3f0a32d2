using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using HtmlAgilityPack;

namespace IXRARIO.Tests
{
    /// <summary>A browser-like session against the started site: it keeps the cookie and posts back the page's form.</summary>
    public class Site
    {
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        public const string AdminPassword = "Admin@123";

        private readonly HttpClient client;
        public string Url { get; private set; }
        public string Html { get; private set; }
        public HtmlDocument Doc { get; private set; }

        public Site()
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
            client = new HttpClient(handler) { Timeout = TimeSpan.FromMinutes(3) };
        }

        /// <summary>A session signed in as the given user (Admin by default).</summary>
        public static Site SignedIn(string userId = "Admin", string password = AdminPassword)
        {
            var site = new Site();
            site.Get("login.aspx");
            site.Post("btnLogin", new Dictionary<string, string> { { "txtUserId", userId }, { "txtPassword", password } });
            if (!site.Url.EndsWith("Home.aspx")) throw new Exception("sign-in failed for " + userId);
            return site;
        }

        public Site Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(BaseUrl), path)));
        }

        /// <summary>
        /// Posts the page's form back as a browser would: every field as it stands, the given values over them,
        /// and the clicked control. A control whose id starts with '$' is posted through __EVENTTARGET
        /// (drop-downs, link buttons, HtmlButtons); "name.x" posts an ImageButton.
        /// </summary>
        public Site Post(string control, IDictionary<string, string> values = null, string argument = "")
        {
            var form = FormFields();
            if (values != null)
                foreach (var kv in values) form[Name(kv.Key)] = kv.Value;
            if (control != null && control.StartsWith("$"))
            {
                form["__EVENTTARGET"] = Name(control.Substring(1));
                form["__EVENTARGUMENT"] = argument;
            }
            else if (control != null && control.EndsWith(".x"))
            {
                string name = Name(control.Substring(0, control.Length - 2));
                form[name + ".x"] = "1";
                form[name + ".y"] = "1";
            }
            else if (control != null)
            {
                var button = Doc.DocumentNode.SelectSingleNode("//input[@name='" + Name(control) + "']");
                form[Name(control)] = button == null ? "" : WebUtility.HtmlDecode(button.GetAttributeValue("value", ""));
            }
            var content = new MultipartFormDataContent();
            foreach (var kv in form) content.Add(new StringContent(kv.Value ?? ""), "\"" + kv.Key + "\"");
            if (Files != null)
            {
                foreach (var f in Files)
                {
                    var bytes = new ByteArrayContent(f.Value.Item2);
                    bytes.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Value.Item3);
                    content.Add(bytes, "\"" + Name(f.Key) + "\"", "\"" + f.Value.Item1 + "\"");
                }
                Files = null;
            }
            return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = content });
        }

        /// <summary>Files for the next Post: control id -> (file name, bytes, content type).</summary>
        public Dictionary<string, Tuple<string, byte[], string>> Files { get; set; }

        /// <summary>The full post name of a control whose name ends with the given id (or the name itself).</summary>
        public string Name(string id)
        {
            if (id.StartsWith("__")) return id;
            var node = Doc.DocumentNode.SelectNodes("//*[@name]")?
                .FirstOrDefault(n => { var nm = n.GetAttributeValue("name", ""); return nm == id || nm.EndsWith("$" + id); });
            if (node != null) return node.GetAttributeValue("name", "");
            var element = Element(id);   // an HtmlButton renders no name: its id is the name with '_' for '$'
            return element == null ? id : element.GetAttributeValue("id", "").Replace('_', '$');
        }

        public Dictionary<string, string> FormFields()
        {
            var form = new Dictionary<string, string>();
            foreach (var n in Doc.DocumentNode.SelectNodes("//input[@name]|//select[@name]|//textarea[@name]") ?? Enumerable.Empty<HtmlNode>())
            {
                string name = n.GetAttributeValue("name", "");
                string type = n.GetAttributeValue("type", "text").ToLowerInvariant();
                if (n.Attributes["disabled"] != null) continue;   // a browser does not post a disabled field
                if (n.Name == "select")
                {
                    var opt = n.SelectSingleNode(".//option[@selected]") ?? n.SelectSingleNode(".//option");
                    form[name] = opt == null ? "" : WebUtility.HtmlDecode(opt.GetAttributeValue("value", opt.InnerText));
                }
                else if (n.Name == "textarea") form[name] = WebUtility.HtmlDecode(n.InnerText);
                else if (type == "checkbox" || type == "radio")
                {
                    if (n.Attributes["checked"] != null) form[name] = WebUtility.HtmlDecode(n.GetAttributeValue("value", "on"));
                }
                else if (type == "submit" || type == "button" || type == "image" || type == "file" || type == "reset") continue;
                else form[name] = WebUtility.HtmlDecode(n.GetAttributeValue("value", ""));
            }
            return form;
        }

        private Site Send(HttpRequestMessage request)
        {
            var response = client.SendAsync(request).Result;
            Url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            Doc = new HtmlDocument();
            Doc.LoadHtml(Html);
            return this;
        }

        public byte[] GetBytes(string path)
        {
            return client.GetByteArrayAsync(new Uri(new Uri(Url ?? BaseUrl), path)).Result;
        }

        /// <summary>The text of the element whose id ends with the given id.</summary>
        public string Text(string id)
        {
            var n = Element(id);
            return n == null ? null : WebUtility.HtmlDecode(n.InnerText).Trim();
        }

        public string Value(string id)
        {
            var n = Element(id);
            if (n == null) return null;
            if (n.Name == "select")
            {
                var opt = n.SelectSingleNode(".//option[@selected]") ?? n.SelectSingleNode(".//option");
                return opt == null ? null : WebUtility.HtmlDecode(opt.GetAttributeValue("value", ""));
            }
            if (n.Name == "textarea") return WebUtility.HtmlDecode(n.InnerText);
            return WebUtility.HtmlDecode(n.GetAttributeValue("value", ""));
        }

        public HtmlNode Element(string id)
        {
            return Doc.DocumentNode.SelectNodes("//*[@id]")?
                .FirstOrDefault(n => { var i = n.GetAttributeValue("id", ""); return i == id || i.EndsWith("_" + id); });
        }

        /// <summary>The options of a drop-down: value -> text.</summary>
        public Dictionary<string, string> Options(string id)
        {
            var n = Element(id);
            var d = new Dictionary<string, string>();
            foreach (var o in n?.SelectNodes(".//option") ?? Enumerable.Empty<HtmlNode>())
                d[WebUtility.HtmlDecode(o.GetAttributeValue("value", ""))] = WebUtility.HtmlDecode(o.InnerText).Trim();
            return d;
        }

        /// <summary>The rows of a grid (table) as lists of cell texts, the header row left out.</summary>
        public List<List<string>> Rows(string id)
        {
            var table = Element(id);
            var rows = new List<List<string>>();
            foreach (var tr in table?.SelectNodes("./tr|./tbody/tr") ?? Enumerable.Empty<HtmlNode>())
            {
                if (tr.SelectSingleNode("./th") != null) continue;
                rows.Add(tr.SelectNodes("./td")?.Select(td => WebUtility.HtmlDecode(td.InnerText).Trim()).ToList() ?? new List<string>());
            }
            return rows;
        }

        /// <summary>The message of the page's alert('...') script, or null.</summary>
        public string Alert()
        {
            var m = System.Text.RegularExpressions.Regex.Match(Html, @"alert\('([^']*)'\)");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>Form values from name/value pairs: Values("txtName", "x", "txtMobile", "y").</summary>
        public static Dictionary<string, string> Values(params string[] pairs)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i + 1 < pairs.Length; i += 2) d[pairs[i]] = pairs[i + 1];
            return d;
        }

        /// <summary>A unique text for made-up records.</summary>
        public static string Unique(string prefix)
        {
            return prefix + DateTime.Now.ToString("HHmmss") + new Random().Next(1000, 9999);
        }

        /// <summary>The text of a PDF, read with pdftotext.</summary>
        public static string PdfText(byte[] pdf)
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(file, pdf);
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + file + " -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            System.IO.File.Delete(file);
            return text;
        }
    }
}
