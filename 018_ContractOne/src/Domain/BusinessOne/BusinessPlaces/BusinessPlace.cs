/*
 * Plain data holder for a business place, with DefaultBPL derived from MainBPL.
 */
namespace ContractOne.Domain.BusinessOne.BusinessPlaces
{
    public class BusinessPlace
    {
        public int BPLId { get; set; }

        public string BPLName { get; set; }

        public string TaxIdNum { get; set; }

        public string MainBPL { get; set; }

        public string DflWhs { get; set; }

        public bool DefaultBPL
        {
	        get
	        {
                // Case-sensitive match on "Y". MainBPL must be non-null here because Equals is
                // called on it.
                return this.MainBPL.Equals("Y");
            }
        }
    }
}
