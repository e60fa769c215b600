/*
 * Carries a contract line and a percent; the line is fixed at construction and the percent can be
 * changed afterwards.
 */
namespace ContractOne.DI.Contracts.Disagreement.Events
{
    public class FillLinesArgs
    {
        public FillLinesArgs(ContractLine line, int percent)
        {
            this.Line = line;
            this.Percent = percent;
        }
        public ContractLine Line { get; private set; }
        public int Percent { get; set; }
    }
}
