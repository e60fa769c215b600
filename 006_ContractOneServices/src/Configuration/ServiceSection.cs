/*
 * Configuration section whose single required ConnectionParam child holds the connection and
 * scheduling settings ServiceConfig reads; loading a section without that element fails.
 */
using ContractOne.Services.Configuration;
using System.Configuration;

namespace ContractOne.Services.Configuration;
public class ServiceSection : ConfigurationSection
{
  private const string connectionParam = "ConnectionParam";

  [ConfigurationProperty(connectionParam, IsRequired = true)]
  public ConnectionParamElement ConnectionParam
  {
    get
    {
      return this[connectionParam] as ConnectionParamElement;
    }
    set
    {
      this[connectionParam] = value;
    }
  }
}
