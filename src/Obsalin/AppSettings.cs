/*
 * One session's settings as the settings dialog reads and writes them; a new object holds the
 * defaults. BaseUrl is the site's address, BILWEB_URL in the environment when set.
 */
using System;

namespace Obsalin
{
    public class AppSettings
    {
        public static string BaseUrl = Environment.GetEnvironmentVariable("BILWEB_URL") ?? "https://bilweb.se";

        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string PhoneFormat { get; set; } = "Sverige (+46)";
        public string FilterPhoneInitial { get; set; } = "";
        public bool IsSaveOnlyHasPhone { get; set; } = true;
        public int IntervalListMin { get; set; } = 1;
        public int IntervalListMax { get; set; } = 5;
        public int IntervalNextPageMin { get; set; } = 1;
        public int IntervalNextPageMax { get; set; } = 5;
        public int IntervalDetailMin { get; set; } = 1;
        public int IntervalDetailMax { get; set; } = 5;
        public string FilterUrls { get; set; } = "";
    }
}
