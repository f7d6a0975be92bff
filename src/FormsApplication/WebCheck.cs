/*
 * Fetches the update page (the setting UPDATE_URL, by default Url), takes the text inside its first version span and parses it as a
 * Version. NewerVersion compares that with the caller's version, and any download or parse failure
 * counts as no newer release.
 */
using System;
using System.Diagnostics;
using System.Net;

namespace FormsApplication
{
    public class WebCheck
    {
        public const string Url = "http://www.vector.co.jp/soft/dl/winnt/art/se508788.html";

        public static bool NewerVersion(Version current, string url = Url)
        {
            var latest = CheckLatestVersion(url);

            if (latest != null && current.CompareTo(latest) < 0)
            {
                Trace.WriteLine($"Newer version detected. Current:{current} Latest:{latest}");
            }

            // An unavailable page gives false. For example, current 1.2.3 against page 1.3 gives
            // true, and against page 1.2.3 gives false.
            return latest != null ? current.CompareTo(latest) < 0 : false;
        }

        private static void VisitWebPage()
        {
            Process.Start(Url);
        }

        private static Version CheckLatestVersion(string url)
        {
            var splitter1 = "<span class=\"version\">";
            var splitter2 = "</span>";

            using (var client = new WebClient())
            {
                try
                {
                    var htmlString = client.DownloadString(url);

                    var pos1 = htmlString.IndexOf(splitter1);
                    if (pos1 < 0)
                    {
                        return null;
                    }

                    // Cutting here makes the closing-tag search start inside the span.
                    htmlString = htmlString.Substring(pos1 + splitter1.Length);
                    var pos2 = htmlString.IndexOf(splitter2);
                    if (pos2 < 0)
                    {
                        return null;
                    }

                    htmlString = htmlString.Substring(0, pos2);

                    // Malformed text throws here, and the catch turns it into null.
                    return new Version(htmlString);
                }
                catch
                {
                }

                return null;
            }
        }
    }
}
