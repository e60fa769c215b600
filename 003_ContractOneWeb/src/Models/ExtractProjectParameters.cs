/*
 * Request parameters giving a project code and a start and end date.
 */
namespace ContractOne.Web.Models
{
    public class ExtractProjectParameters
    {
        public string? PrjCode { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public ExtractProjectParameters()
        {
        }
    }
}
