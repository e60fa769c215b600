/*
 * Holds company settings and answers flag questions by comparing the stored strings to exact
 * literals. Any difference in case or spacing makes them return false.
 */
namespace ContractOne.Domain.BusinessOne.Administrations
{
    public class Administration
    {
        public string MltpBrnchs { get; set; }

        /// <summary>
        /// Gives the same result as IsMultiBranch.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.MltpBrnchs == "Y";
            }
        }

        public string EnbApUpDft { get; set; }

		public string Country { get; set; }

		public int SumDec { get; set; }

		public bool IsMultiBranch()
        {
            return "Y" == MltpBrnchs;
        }

        public bool IsBrCompany()
        {
            return "BR" == Country;
        }
    }
}
