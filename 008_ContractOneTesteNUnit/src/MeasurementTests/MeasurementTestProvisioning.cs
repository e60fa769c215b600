/*
 * Empty NUnit fixture for measurement provisioning that inherits the shared helpers.
 */
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using NUnit.Framework;

namespace ContractOneTesteNUnit.MeasurementTests;

[TestFixture]
public class MeasurementTestProvisioning : MeasurementTestBase
{
}
