/*
 * Pairs a warehouse code with its name; the constructor sets nothing.
 */
namespace ContractOne.Domain.BusinessOne.warehouses;

public class warehouse
{
    public string WhsCode { get; set; }
    public string WhsName { get; set; }

    public warehouse()
    {
    }
}
