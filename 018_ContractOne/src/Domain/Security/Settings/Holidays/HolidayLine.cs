/*
 * Holds one dated entry of a holiday calendar and checks its description, returning the collected
 * failures rather than throwing.
 */
using System;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Security.Settings.Holidays
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class HolidayLine
    {
        public int ID { get; set; }
        public int HolidayID { get; set; }
        public DateTime StrDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Description { get; set; }

        public Exceptions Validate()
        {
            var exceptions = new Exceptions();

            // Null or empty text gives the missing error and text over 60 characters the length
            // error; the two never both fire, and whitespace-only text passes.
            if (String.IsNullOrEmpty(Description))
                exceptions.Add(new ContractOneException(MessageSystem.InvalidHolidayLineDescription));

            if (!String.IsNullOrEmpty(Description) && Description.Length > 60)
                exceptions.Add(new ContractOneException(MessageSystem.InvalidHolidayLineDescLength));

            return exceptions;
        }
    }
}
