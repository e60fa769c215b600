/*
 * Declares an NUnit fixture class with no test members, so NUnit finds it but runs nothing.
 */
#nullable disable warnings

using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel
{
	[TestFixture]
	public class ContractClosingCancellationFlowTests
	{
	}
}
