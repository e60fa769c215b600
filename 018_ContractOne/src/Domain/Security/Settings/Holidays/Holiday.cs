/*
 * Holds a holiday calendar for one year and place, with its dated lines, and checks it by
 * gathering every problem into one Exceptions collection instead of throwing. Validate runs the
 * year check, the duplicate check and the description length check, then appends each line's own
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Security.Settings.Holidays
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class Holiday
    {
        public Holiday()
        {
            Lines = new List<HolidayLine>();
        }

        public int ID { get; set; }
        public string Description { get; set; }
        public int Year { get; set; }
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string State { get; set; }
        public string StateName{ get; set; }
        public int County { get; set; }
        public string CountyName { get; set; }
        public List<HolidayLine> Lines { get; set; }

        public Exceptions Validate()
        {
            var exceptions = new Exceptions();

            // Lines must not be null, and the constructor starts it empty; each out-of-year line
            // adds its own error.
            foreach (var l in Lines)
                if (!ValidYear(l)) exceptions.Add(new ContractOneException(MessageSystem.InvalidHolidayLineYear));

            if (HasDuplicateHolidayLines()) exceptions.Add(new ContractOneException(MessageSystem.DuplicateHolidayLines));

            if (Description != null && Description.Length > 60)
                exceptions.Add(new ContractOneException(MessageSystem.InvalidHolidayDescLength));

            foreach (var l in Lines)
                exceptions.AllExceptions.AddRange(l.Validate().AllExceptions);

            return exceptions;
        }

        private bool ValidYear(HolidayLine holidayLine)
        {
            // Both ends must fall in Year, so a line starting in December of Year and ending the
            // next January fails.
            return holidayLine.StrDate.Year.Equals(Year) && holidayLine.EndDate.Year.Equals(Year);
        }

        private bool HasDuplicateHolidayLines()
        {
            // Lines match on exact date and time, and any number of repeats yields a single error.
            return Lines.GroupBy(l => new { l.StrDate, l.EndDate }).Where(c => c.Count() > 1).Select(c => c.Key)
                .Any();
        }

    }
}
