/*
 * Reads and updates named integer counters kept in the StatCounters set of the shared
 * DatabaseContext.Instance, with the counter names offered as public constants. Every method first
 * checks StartupManager.Instance.HasDatabaseAccess and does nothing without it. Each one also
 * catches any exception and logs a warning instead of passing it on, so a counter failure never
 * reaches the caller.
 */
using MCore.Startup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyParts.Model
{
    public static class StatCounterManager
    {
        public const string COUNTER_PART_META_SEARCH_COUNT = "PartMetaSearchCount";
        public const string COUNTER_PART_META_SEARCH_RESULTS = "PartMetaSearchResults";
        public const string COUNTER_PART_META_SEARCH_PART_CREATED = "PartMetaSearchPartCreated";

        public const string COUNTER_MARKING_CODE_SEARCH_COUNT = "MarkingCodeSearchCount";
        public const string COUNTER_MARKING_CODE_SEARCH_RESULTS = "MarkingCodeSearchResults";

        public const string COUNTER_DISTRIBUTOR_SEARCH_COUNT = "DistributorSearchCount";
        public const string COUNTER_DISTRIBUTOR_SEARCH_RESULTS = "DistributorSearchResults";
        public const string COUNTER_DISTRIBUTOR_SEARCH_PART_CREATED = "DistributorSearchPartCreated";

        public static Dictionary<string, int> GetStatCounters()
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            // Without database access the caller gets an empty dictionary, not null.
            if (!StartupManager.Instance.HasDatabaseAccess)
            {
                return result;
            }
            try
            {
                // ToDictionary throws if two rows share a name. In that case the assignment never
                // happens, and the empty dictionary created above is returned after the warning.
                result = DatabaseContext.Instance.StatCounters.ToDictionary(sc => sc.Name, sc => sc.Value);
            }
            catch (Exception e)
            {
                Log.Warn($"Cannot retrive stat counters. Exc: {e.Message}");
            }
            return result;
        }

        public static void IncreaseStatCounter(string counterName, int delta = 1)
        {
            if (!StartupManager.Instance.HasDatabaseAccess)
            {
                return;
            }
            // A zero delta would change nothing, so the method returns before touching the
            // database. Negative deltas are accepted and lower the counter.
            if (delta == 0)
            {
                return;
            }
            try
            {
                StatCounter counter = DatabaseContext.Instance.StatCounters.Where(sc => string.Equals(sc.Name, counterName)).FirstOrDefault();
                if (counter != null)
                {
                    counter.Value = counter.Value + delta;
                }
                else
                {
                    // A missing counter is created with the delta as its value, so a first call
                    // with delta 3 stores 3.
                    counter = new StatCounter { Name = counterName, Value = delta };
                    DatabaseContext.Instance.StatCounters.Add(counter);
                }
                // SaveChanges commits on the shared context, so any other pending changes it
                // tracks are written in the same call.
                DatabaseContext.Instance.SaveChanges();
            }
            catch (Exception e)
            {
                Log.Warn($"Cannot save stat counter {counterName} Exc: {e.Message}");
            }
        }

        public static void CreateStatCounterIfNotExist(string counterName)
        {
            if (!StartupManager.Instance.HasDatabaseAccess)
            {
                return;
            }
            try
            {
                StatCounter counter = DatabaseContext.Instance.StatCounters.Where(sc => string.Equals(sc.Name, counterName)).FirstOrDefault();
                if (counter == null)
                {
                    counter = new StatCounter { Name = counterName, Value = 0 };
                    DatabaseContext.Instance.StatCounters.Add(counter);
                }
                // This runs even when the counter already existed, so it also writes any pending
                // changes on the shared context.
                DatabaseContext.Instance.SaveChanges();
            }
            catch (Exception e)
            {
                Log.Warn($"Cannot add stat counter {counterName} Exc: {e.Message}");
            }
        }

        /// <summary>
        /// Although it is declared after the methods, it is initialized with the class's other
        /// static fields before any method can use it.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
