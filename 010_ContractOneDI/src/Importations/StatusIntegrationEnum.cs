/*
 * Integration states numbered explicitly from None = 0 to Error = 6.
 */
namespace ContractOne.DI.Importations;

public enum StatusIntegrationEnum
{
    None = 0,
    Waintingapproval = 1,
    Approved = 2, 
    Canceled = 3, 
    GeneratedReturnOrder = 4, 
    GeneratedReturnInvoice = 5, 
    Error = 6
}
