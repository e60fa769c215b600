/*
 * Declares the event delegate used for fill-lines notifications on disagreements.
 */
namespace ContractOne.DI.Contracts.Disagreement.Events
{
    public delegate void OnFillLinesHandle(object sender, FillLinesArgs args);
}
