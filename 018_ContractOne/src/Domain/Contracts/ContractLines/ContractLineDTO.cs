/*
 * Holds two plain records tied to a contract line through ContractLineId: a negotiated value with
 * its negotiation type and effective date window, and a value band from InitialValue to EndValue
 * with a percent, revenue type and its own date window.
 */
namespace ContractOne.Domain.Contracts.ContractLines
{
    public class ContractLineNegotiation
    {
        public ContractLineNegotiation()
        {
                
        }

        public int Id { get; set; }

        public int ContractLineId { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime EffectiveDateInitial { get; set; }

        public DateTime EffectiveDateFinal { get; set; }

        public decimal NegotiatedValue { get; set; } 

        public int NegotiationType { get; set; } 
    }

    public class ContractLineSaleRepRange
    {
        public ContractLineSaleRepRange()
        {
            
        }
        public int Id { get; set; }

        public int ContractLineId { get; set; }

        public decimal InitialValue { get; set; } 

        public decimal EndValue { get; set; } 

        public decimal Percent { get; set; }
        public int RevenueTypeId { get; set; }

        /// <summary>
        /// No check here keeps the initial date before the final one or InitialValue below
        /// EndValue.
        /// </summary>
        public DateTime EffectiveDateInitial { get; set; }

        public DateTime EffectiveDateFinal { get; set; } 
    }
}
