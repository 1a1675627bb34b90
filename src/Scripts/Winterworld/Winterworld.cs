/*
 * Singleton that reports whether the current region is a Winterworld region, through RegionLoader,
 * and whether the world can be played. It is never available in the demo version. Otherwise
 * availability follows the Cheat setting, where Auto compares the current local time against the
 * recurring TimeFrame.
 */
using System;
using UnityEngine;

namespace TordeRel
{
    public class Winterworld : global::SingletonMonoBehaviour<Winterworld>
    {
        public const int firstRegion = 8;
        public const int usedLevelCountFirstRegion = 8;

        public TimeFrame timeFrame = new TimeFrame();

        public bool IsCurrentRegionOfWorld()
        {
            var regionLoader = global::SingletonMonoBehaviour<global::RegionLoader>.Instance;

            return global::RegionLoader.IsWinterworldRegion(regionLoader.currentRegion);
        }

        public bool IsWorldAvailable()
        {
            // demo version not allowed
            if (global::BridgeConstructorApplication.Instance.isDemoVersion) return false;

            switch (global::SingletonMonoBehaviour<Cheat>.Instance.winterworld)
            {
                case Cheat.State.Off:
                    return false;
                case Cheat.State.Auto:
                    return IsNowInsideRecurringTimeFrame(timeFrame);
                case Cheat.State.On:
                    return true;
            }

            // Reached only if the cheat state holds a value other than Off, Auto or On.
            throw new InvalidOperationException();
        }

        public static bool IsNowInsideRecurringTimeFrame(TimeFrame timeFrame)
        {
            DateTime dateTime = DateTime.Now;

            int currentYear = dateTime.Year;

            // Checks both last year's and this year's frame, so a frame that starts late in one
            // year and runs into the next still matches in the early part of the next year.
            return IsInsideTimeFrame(dateTime, currentYear - 1, timeFrame) || IsInsideTimeFrame(dateTime, currentYear, timeFrame);
        }

        private static bool IsInsideTimeFrame(DateTime dateTime, int yearTheTimeFrameStarted, TimeFrame timeFrame)
        {
            var start = new DateTime(yearTheTimeFrameStarted, timeFrame.startMonth, timeFrame.startDay);
            // Both ends are inclusive; with days = 0 the frame is only the start instant, which is
            // midnight at the start of the start day.
            var end = start + TimeSpan.FromDays(timeFrame.days);

            return IsInside(dateTime, start, end);
        }

        private static bool IsInside(DateTime dateTime, DateTime start, DateTime end)
        {
            return start <= dateTime && dateTime <= end;
        }
    }
}
