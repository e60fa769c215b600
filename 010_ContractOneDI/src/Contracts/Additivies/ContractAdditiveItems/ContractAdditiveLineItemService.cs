/*
 * Builds amendment line items from contract line items, one per source item in the same order;
 * each one is filled from its source and given a running sequence number.
 */
using ContractOne.DI.Contracts.ContractLineItems;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies.ContractAdditiveItems
{
  public class ContractAdditiveLineItemService : IContractAdditiveLineItemService
  {
    public List<ContractAdditiveLineItem> CreateAdditiveLineItems(List<ContractLineItem> lineItems, int sequence=0)
    {
      List<ContractAdditiveLineItem> additiveLineItems = new List<ContractAdditiveLineItem>();

      // Pre-increment numbers items from sequence + 1: with the default 0, three items get 1, 2
      // and 3, and passing 5 gives 6, 7 and 8. An empty list returns an empty list.
      foreach (var currentLine in lineItems)
        additiveLineItems.Add(CreateAdditiveLineItem(currentLine, ++sequence));
 
      return additiveLineItems; 
    }

    private ContractAdditiveLineItem CreateAdditiveLineItem(ContractLineItem lineItem, int sequence)
    {
      var contractLine = Factory.DBContractOne.CreateObject<ContractAdditiveLineItem>();

      contractLine.FillByContractLineItem(lineItem);
      contractLine.Sequence = sequence;

      return contractLine;
    }
  }
}
