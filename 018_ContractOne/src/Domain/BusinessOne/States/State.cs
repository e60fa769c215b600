/*
 * Holds a state's code, country and name as plain settable properties.
 */
namespace ContractOne.Domain.BusinessOne.States
{
    public class State
    {
      public string Code { get; set; }
      public string Country { get; set; }
      public string Name { get; set; }
    }
}
