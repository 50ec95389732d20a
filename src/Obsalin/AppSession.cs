/*
 * Keeps one session's inputs, progress flags, counters and collected data in one mutable object
 * that other code reads and updates directly. The constructor leaves nothing null. SetData later
 * swaps in whole result and log lists and refreshes the UTC timestamp.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; } = 10;
        public bool IsDebug { get; set; } = false;
        public bool IsLoadImage { get; set; } = false;
        public int Page { get; set; } = 1;
        public int ScrollKe { get; set; } = 1;
        public bool IsProcessing { get; set; } = false;
        public bool IsStopScroll { get; set; } = false;
        public AppSettings Cfg { get; set; }

        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }

        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; } = 0;
        public int JmlUpdate { get; set; } = 0;
        public int JmlIgnored { get; set; } = 0;
        public DateTime LastUpdate { get; set; }



        /// <summary>
        /// The strings start as empty strings and the lists start empty, so callers can compare
        /// strings or add to lists without null checks. LastUpdate starts at the creation time in
        /// UTC.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            this.Code = code;
            this.Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            Cfg = cfg;

            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();

            ListIds = new List<string>();
            ListIdsStr = new List<string>();

            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Stores the given list references themselves, so later changes the caller makes to those
        /// lists show in the session. Null arguments are stored as given.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
