/*
 * Plain data: the account a plug-in runs for, a found seller, an ad still to open, a log line and
 * a site user.
 */
using System;

namespace Obsalin
{
    public class Account
    {
        public string Code { get; set; }
        public string Id { get; set; }
    }

    public class Lead
    {
        public string Id { get; set; }
        public string Seller { get; set; }
        public string Phone { get; set; }
        public string Url { get; set; }
    }

    public class LeadTarget
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Message { get; set; }
    }

    public class OlxUserData
    {
    }
}
