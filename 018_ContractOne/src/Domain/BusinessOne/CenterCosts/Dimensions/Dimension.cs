/*
 * Describes a dimension and requires a code to be supplied only while the dimension is active.
 */
namespace ContractOne.Domain.BusinessOne.CenterCosts.Dimensions
{
    public class Dimension
    {
        public const string Active = "Y";

        public string DimActive { get; set; }
        public short DimCode { get; set; }
        public string DimDesc { get; set; }

        public string DimName { get; set; }

        public bool IsActive()
        {
            return this.DimActive == Active;
        }

        /// <summary>
        /// An inactive dimension skips the check entirely, so an empty pOcrCode passes. An active
        /// one asserts the code through Validation with the caller's message.
        /// </summary>
        public void CheckDimension(string pOcrCode , MessageSystem message)
        {
            if (this.IsActive())
            {
                Validation.AssertIsNotNullOrEmpty(pOcrCode, message);
            }
        }
    }
}
