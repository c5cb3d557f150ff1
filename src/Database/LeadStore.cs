/*
 * Stores lists and leads through App.Load and App.Save: lists.json maps a generated id to a list
 * name, and each list's leads go to their own file named after that id. Every call reads the file
 * again.
 */
using System;
using System.Collections.Generic;

namespace Obsalin.Database
{
    //the lists (id, name) and the leads of each list, as JSON files in App.Folder
    public static class LeadStore
    {
        const string ListFile = "lists.json";

        static string LeadFile(string listId) => "leads-" + listId + ".json";

        public static Dictionary<string, string> GetLists()
        {
            return App.Load(ListFile, new Dictionary<string, string>());
        }

        public static string AddList(string name)
        {
            Dictionary<string, string> lists = GetLists();
            // The N format gives 32 hex digits without dashes, so the key added below is new and
            // names may repeat.
            string id = Guid.NewGuid().ToString("N");
            lists.Add(id, name);
            App.Save(ListFile, lists);
            return id;
        }

        public static List<Lead> GetLeads(string listId)
        {
            return App.Load(LeadFile(listId), new List<Lead>());
        }

        //into each list of the session: a new lead is inserted, one whose id the list has is updated
        public static void SaveLeads(AppSession session, List<Lead> leads)
        {
            foreach (string listId in session.ListIds)
            {
                List<Lead> saved = GetLeads(listId);
                foreach (Lead lead in leads)
                {
                    int index = saved.FindIndex(x => x.ExtId == lead.ExtId);
                    // The phone check comes before the match, so with that option on a lead
                    // without a phone is skipped even where the list holds it. The counters add up
                    // across lists, so one lead saved into two lists counts twice.
                    if (session.Cfg.IsSaveOnlyHasPhone && string.IsNullOrEmpty(lead.Phone))
                        session.JmlIgnored++;
                    else if (index < 0)
                    {
                        saved.Add(lead);
                        session.JmlInsert++;
                    }
                    else
                    {
                        saved[index] = lead;
                        session.JmlUpdate++;
                    }
                }
                App.Save(LeadFile(listId), saved);
            }
        }
    }
}
