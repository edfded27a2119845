/*
 * Builds the choice lists of the scope configuration: one domain per DomainMode member, one
 * periodicity per TriggerInterval member, and x-axis scales chosen by domain; each call makes new
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UILayer.Enums;

namespace UILayer.Models
{
    /// <summary>
    /// The choices of the scope configuration: domains, trigger periodicities and x-axis scales.
    /// </summary>
    public class ScopeConfigPaneDataModel
    {
        private static readonly string[] TimeUnits = { "ns", "µs", "ms", "s" };

        public ObservableCollection<ScopeDomain> GetAllDomains()
        {
            // Enum.GetValues orders the members by underlying value, not by declaration.
            return new ObservableCollection<ScopeDomain>(Enum.GetValues(typeof(DomainMode)).Cast<DomainMode>().Select(x => new ScopeDomain { Domain = x }));
        }

        public IEnumerable<TriggerPeriodicityParameter> GetTriggerPeriodicityList()
        {
            // Deferred: each enumeration of the result makes new parameter objects.
            return Enum.GetValues(typeof(TriggerInterval)).Cast<TriggerInterval>().Select(x => new TriggerPeriodicityParameter { TriggerPeriodicity = x });
        }

        /// <summary>
        /// The angle domain scales by angle per frame; any other domain by time per division, in
        /// 1-2-5 steps from 1 ns to 500 s.
        /// </summary>
        public IEnumerable<XSampleRate> GetXAxisScaleList(DomainMode domain)
        {
            if (domain == DomainMode.ANGLE_DOMAIN)
            {
                // Each text is the member's numeric value followed by a degree sign.
                return new[] { AnglePerFrame.ANGLE_PER_FRAME_360, AnglePerFrame.ANGLE_PER_FRAME_720 }
                    .Select(x => new XSampleRate { AnglePerFrame = x, DisplayText = (int)x + "°" }).ToList();
            }

            List<XSampleRate> scales = new List<XSampleRate>();
            ulong unitNanoseconds = 1;
            for (int unit = 0; unit < TimeUnits.Length; unit++)
            {
                // Yields 1, 10 and 100 in every unit, the second test never stopping it earlier,
                // so there are 36 scales in all.
                for (ulong value = 1; value < 1000 && (unit < TimeUnits.Length - 1 || value <= 100); value *= 10)
                {
                    foreach (ulong step in new ulong[] { 1, 2, 5 })
                    {
                        // Example: unit µs, value 10, step 2 gives 2 × 10 × 1000 = 20000 ns, shown
                        // as 20 µs/div.
                        scales.Add(new XSampleRate { NanoSeconds = step * value * unitNanoseconds, DisplayText = step * value + " " + TimeUnits[unit] + "/div" });
                    }
                }
                unitNanoseconds *= 1000;
            }
            return scales;
        }
    }
}
