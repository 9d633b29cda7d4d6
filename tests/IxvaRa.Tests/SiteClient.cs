using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace IxvaRa.Tests
{
    /// <summary>
    /// A browser for the started site (IXVARA_URL): keeps cookies, follows redirects and posts WebForms
    /// back with their hidden and current field values.
    /// </summary>
    public class SiteClient
    {
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("IXVARA_URL") ?? "http://127.0.0.1:8080";
        readonly CookieContainer cookies = new CookieContainer();
        string lastUrl, lastHtml;

        public string Get(string path)
        {
            return Send(path, null, null);
        }

        /// <summary>
        /// Posts the last page's form back to it: fields by the end of their name, and the event
        /// (a submit button's or a postback target's name ending).
        /// </summary>
        public string Post(IDictionary<string, string> fields, string submit = null, string eventTarget = null)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(lastHtml, @"<input[^>]*>"))
            {
                string name = Attr(m.Value, "name"), type = Attr(m.Value, "type");
                if (name == null || type == "submit" || (type == "checkbox" && !m.Value.Contains("checked")))
                    continue;
                form[name] = type == "checkbox" ? "on" : Attr(m.Value, "value") ?? "";
            }
            foreach (Match m in Regex.Matches(lastHtml, @"<textarea[^>]*name=""([^""]+)""[^>]*>\r?\n?([\s\S]*?)</textarea>"))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(lastHtml, @"<select[^>]*name=""([^""]+)""[^>]*>([\s\S]*?)</select>"))
            {
                Match option = Regex.Match(m.Groups[2].Value, @"<option selected=""selected"" value=""([^""]*)""");
                form[m.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(m.Groups[2].Value, @"value=""([^""]*)""").Groups[1].Value;
            }
            foreach (KeyValuePair<string, string> field in fields ?? new Dictionary<string, string>())
            {
                string name = Name(field.Key);
                if (field.Value == null) form.Remove(name);
                else form[name] = field.Value;
            }
            if (submit != null)
                form[Name(submit)] = "submit";
            if (eventTarget != null)
                form["__EVENTTARGET"] = eventTarget;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> field in form)
                body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
            return Send(lastUrl, "application/x-www-form-urlencoded", body.ToString());
        }

        /// <summary>
        /// Posts a body to a URL of the site, as a script would.
        /// </summary>
        public string Send(string path, string contentType, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : BaseUrl + path);
            request.CookieContainer = cookies;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                lastUrl = response.ResponseUri.ToString();
                return lastHtml = reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The full name of the last page's field whose name ends with $ending (or is it).
        /// </summary>
        string Name(string ending)
        {
            Match m = Regex.Match(lastHtml, @"name=""([^""]*\$" + Regex.Escape(ending) + @"|" + Regex.Escape(ending) + @")""");
            if (!m.Success)
                throw new InvalidOperationException("no field " + ending + " in " + lastUrl);
            return m.Groups[1].Value;
        }

        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\s" + name + @"=""([^""]*)""");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
