using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace SystemWebApp.Tests
{
    /// <summary>
    /// Browses the started site as a browser without script would: it keeps cookies, follows
    /// redirects and posts a page's form back with its fields, a button or a __doPostBack target.
    /// </summary>
    public class Browser
    {
        public const String Site = "http://127.0.0.1:8080/AppSystem/";
        private readonly HttpClient client;

        public Browser() : this(new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })) { }

        private Browser(HttpClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Another tab of this browser: it shares the cookies, and so the session.
        /// </summary>
        public Browser Tab()
        {
            return new Browser(client);
        }

        public String Html { get; private set; }
        public Uri Url { get; private set; }

        public Browser Get(String path)
        {
            return Read(client.GetAsync(new Uri(new Uri(Site), path)).Result);
        }

        /// <summary>
        /// Posts the form with its current fields, changed by the given ones; a button's name and
        /// text go among the changes, a postback target as __EVENTTARGET and __EVENTARGUMENT.
        /// </summary>
        public Browser Post(params String[] changes)
        {
            Dictionary<String, String> fields = Fields();
            for (int i = 0; i < changes.Length; i += 2) fields[changes[i]] = changes[i + 1];
            String action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Read(client.PostAsync(new Uri(Url, action), new FormUrlEncodedContent(fields)).Result);
        }

        /// <summary>
        /// Follows a __doPostBack link or control whose call, or the link's text after it, holds
        /// the given text.
        /// </summary>
        public Browser PostBack(String callPart, params String[] changes)
        {
            Match call = Regex.Match(HttpUtility.HtmlDecode(Html), @"__doPostBack\('([^']*)','([^']*)'\)[^<]*");
            while (call.Success && !call.Value.Contains(callPart)) call = call.NextMatch();
            Assert(call.Success, "no postback with " + callPart);
            List<String> all = new List<String>(changes);
            all.AddRange(new[] { "__EVENTTARGET", call.Groups[1].Value, "__EVENTARGUMENT", call.Groups[2].Value.Replace(@"\\", @"\") });
            return Post(all.ToArray());
        }

        public Browser SignIn(String userName, String password)
        {
            return Get("LoginPage.aspx").Post("tbUserName", userName, "tbPassword", password, "btnLogin", "Sign in");
        }

        /// <summary>
        /// The page's text without its tags, white space folded.
        /// </summary>
        public String Text
        {
            get { return HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, "<script.*?</script>|<[^>]+>", " ", RegexOptions.Singleline), @"\s+", " ")); }
        }

        /// <summary>
        /// Whether the page holds a control with this ID (as its name or id ends).
        /// </summary>
        public bool Has(String id)
        {
            return Regex.IsMatch(Html, "(id|name)=\"([^\"]*[_$])?" + Regex.Escape(id) + "\"");
        }

        /// <summary>
        /// The value a field of the form would post, found by the end of its name.
        /// </summary>
        public String Field(String nameEnd)
        {
            foreach (KeyValuePair<String, String> field in Fields())
            {
                if (field.Key.EndsWith(nameEnd)) return field.Value;
            }
            return null;
        }

        /// <summary>
        /// The full name of the field whose name ends so.
        /// </summary>
        public String Name(String nameEnd)
        {
            Match match = Regex.Match(Html, "name=\"([^\"]*" + Regex.Escape(nameEnd) + ")\"");
            Assert(match.Success, "no field " + nameEnd);
            return match.Groups[1].Value;
        }

        private Dictionary<String, String> Fields()
        {
            Dictionary<String, String> fields = new Dictionary<String, String>();
            String form = Regex.Match(Html, "<form.*</form>", RegexOptions.Singleline).Value;
            foreach (Match input in Regex.Matches(form, "<input[^>]*>"))
            {
                String type = Attribute(input.Value, "type") ?? "text";
                String name = Attribute(input.Value, "name");
                if (name == null || type == "submit" || type == "image" || ((type == "checkbox" || type == "radio") && !input.Value.Contains("checked"))) continue;
                fields[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(form, "<select[^>]*>.*?</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Value, "<option[^>]*selected=\"selected\"[^>]*>");
                if (!option.Success) option = Regex.Match(select.Value, "<option[^>]*>");
                fields[Attribute(select.Value, "name")] = option.Success ? Attribute(option.Value, "value") : "";
            }
            foreach (Match area in Regex.Matches(form, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                fields[Attribute(area.Value, "name")] = HttpUtility.HtmlDecode(area.Groups[1].Value).TrimStart('\r', '\n');
            }
            return fields;
        }

        private static String Attribute(String tag, String name)
        {
            Match match = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        private Browser Read(HttpResponseMessage response)
        {
            Html = response.Content.ReadAsStringAsync().Result;
            Url = response.RequestMessage.RequestUri;
            Assert(response.IsSuccessStatusCode, (int)response.StatusCode + " at " + Url + ": " + Text);
            return this;
        }

        private static void Assert(bool condition, String message)
        {
            if (!condition) throw new InvalidOperationException(message);
        }
    }
}
