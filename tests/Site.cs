/*
 * Starts a site in a child bash process and talks HTTP to it for the end-to-end tests. The
 * constructor finds a free port, passes it to the host in PORT and blocks until the port accepts
 * connections. Get and Submit then build requests against that base address and hand them to Send,
 * which never follows redirects and returns either the body or the Location decoded as UTF-8.
 * Follow turns such a location into the relative URL for the next Get. Dispose stops the host, so
 * each Site belongs in a using block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Tests
{
    /// <summary>
    /// Starts a site with webhost/start.sh on a free loopback port, and uses it as a browser
    /// would: follows the form's action, posts its fields, percent-encodes a redirect's URL.
    /// </summary>
    sealed class Site : IDisposable
    {
        /// <summary>
        /// The path climbs four levels from the test output folder to the repository root; start.sh
        /// and the site roots are given relative to this folder.
        /// </summary>
        static readonly string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        readonly Process host;
        readonly string address;

        public Site(string root)
        {
            // Port 0 lets the OS choose a free port. The listener stops again right away so the
            // host can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            address = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo psi = new ProcessStartInfo("bash", "webhost/start.sh " + root);
            psi.WorkingDirectory = repo;
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["PORT"] = port.ToString();
            host = Process.Start(psi);
            // The loop polls up to 120 times with 500 ms pauses, about a minute in all. The first
            // connection that succeeds is closed at once and the constructor returns.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(500);
                }
            }
            throw new Exception("The site did not start");
        }

        public string Get(string url, out int status)
        {
            return Send((HttpWebRequest)WebRequest.Create(address + url), null, out status);
        }

        public string Get(string url)
        {
            int status;
            return Get(url, out status);
        }

        /// <summary>
        /// Posts the page's form with its fields, the given ones changed; returns the answer, or
        /// the redirect's location.
        /// </summary>
        public string Submit(string page, string button, params string[] fields)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Only hidden and text inputs are collected, which includes hidden state fields such
            // as the page's view state. An input with no value attribute is sent as empty.
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type");
                if (type == "hidden" || type == "text")
                    values[Attribute(input.Value, "name")] = Attribute(input.Value, "value") ?? "";
            }
            // The fields are name, value pairs, so the array length must be even. A given name
            // replaces the value scraped from the page.
            for (int i = 0; i < fields.Length; i += 2)
                values[fields[i]] = fields[i + 1];
            // The pressed button is sent with an empty value; the page uses its name to tell which
            // button was clicked.
            values[button] = "";
            StringBuilder body = new StringBuilder();
            // Only the values are URL-encoded. For example, "ab & x" becomes "ab+%26+x", and
            // non-ASCII chars become UTF-8 percent escapes, so the ASCII encoding below loses
            // nothing.
            foreach (KeyValuePair<string, string> field in values)
                body.Append(field.Key + "=" + HttpUtility.UrlEncode(field.Value) + "&");
            // The action is appended to the base address as it is, so it must be a relative URL.
            string action = Attribute(Regex.Match(page, "<form [^>]*>").Value, "action");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address + action);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            int status;
            return Send(request, Encoding.ASCII.GetBytes(body.ToString()), out status);
        }

        static string Attribute(string tag, string name)
        {
            // The leading space stops a match inside a longer attribute name. The quoted value is
            // HTML-decoded, so &amp; comes back as &, and null means the attribute is absent.
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        string Send(HttpWebRequest request, byte[] body, out int status)
        {
            // Without this, the request would follow a 302 on its own and the Location the tests
            // compare would be lost.
            request.AllowAutoRedirect = false;
            if (body != null)
                using (Stream s = request.GetRequestStream())
                    s.Write(body, 0, body.Length);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // An error status throws WebException, but its response still carries the status
                // and the body, so an error page can be read like any other.
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            {
                status = (int)response.StatusCode;
                if (status == 302)
                {
                    // the location as its bytes came, as a browser reads it: UTF-8, to be
                    // percent-encoded when followed
                    byte[] raw = Encoding.GetEncoding("ISO-8859-1").GetBytes(response.Headers["Location"]);
                    // Example: the header bytes C3 9A, read as two Latin-1 chars, become the
                    // single char U+00DA.
                    return Encoding.UTF8.GetString(raw);
                }
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A location as a browser requests it: its path without the leading slash, with spaces and
        /// non-ASCII chars percent-encoded in UTF-8.
        /// </summary>
        public static string Follow(string location)
        {
            StringBuilder url = new StringBuilder();
            // The leading slash is dropped because address already ends with one. For example, "a
            // b" becomes "a%20b" and U+00DA becomes "%C3%9A", while '?', '&' and '=' stay as they
            // are.
            foreach (byte b in Encoding.UTF8.GetBytes(location.TrimStart('/')))
                url.Append(b > 0x7f || b == ' ' ? "%" + b.ToString("X2") : ((char)b).ToString());
            return url.ToString();
        }

        public void Dispose()
        {
            // The kill command sends SIGTERM, then the method waits at most 10 seconds for the
            // host to exit.
            Process.Start("kill", "-TERM " + host.Id).WaitForExit();
            host.WaitForExit(10000);
        }
    }
}
