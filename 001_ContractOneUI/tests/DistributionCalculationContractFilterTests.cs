using System.Collections.Generic;
using System.Linq;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.Factory;
using NUnit.Framework;
using static ContractOne.UI.Tests.ScreenTestHelpers;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// Apuração's contracts (Nova apuração's contract list and filter, Replicar's classification filter): the contracts of
    /// contract 1, or of classification 1, leave out an active provider distribution contract of another classification
    /// (an id of 1 added no filter, so every such contract was listed).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DistributionCalculationContractFilterTests
    {
        private const int ContractId = 936581, ClassificationId = 936582, LineId = 936583;

        [Test]
        public void The_contracts_of_contract_1_or_classification_1_leave_out_another_contract()
        {
            AddOn.Instance.OnUi(() =>
                Execute(@"INSERT INTO ""IV_C1_Classification"" (""Id"", ""TypeId"", ""AllowLinkedProduct"", ""ClassificationProvisionType"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", 1, " + Marker(2) + ")", ClassificationId, (int)ClassificationTypeEnum.Buy, (int)ClassificationProvisionTypeEnum.Centralized)
                && Execute(@"INSERT INTO ""IV_C1_Contract"" (""Id"", ""ContractTypeId"", ""ContractStatusId"", ""ClassificationId"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ", " + Marker(3) + ")", ContractId, (int)ContractTypeEnum.Provider, (int)ContractStatusEnum.Active, ClassificationId)
                && Execute(@"INSERT INTO ""IV_C1_ContractLine"" (""Id"", ""ContractId"", ""CalculationTypeId"") VALUES ("
                    + Marker(0) + ", " + Marker(1) + ", " + Marker(2) + ")", LineId, ContractId, (int)CalculationTypeEnum.DistributionInvestor));
            try
            {
                var (ofContract, ofClassification) = AddOn.Instance.OnUi(() => (Listed(0, 1), Listed(1, 0)));
                Assert.That(ofContract, Is.All.EqualTo(1), "contract 1's");
                Assert.That(ofClassification, Has.No.Member(ContractId), "classification 1's");
            }
            finally
            {
                AddOn.Instance.OnUi(() => new[] { ("IV_C1_ContractLine", LineId), ("IV_C1_Contract", ContractId), ("IV_C1_Classification", ClassificationId) }
                    .All(row => Execute($@"DELETE FROM ""{row.Item1}"" WHERE ""Id"" = " + Marker(0), row.Item2)));
            }
        }

        /// <summary>The ids of the active contracts the calculation's contract query lists for the classification and contract.</summary>
        private static List<int> Listed(int classificationId, int contractId) => DBContractOne.CreateObject<Contract>().FillCollection<Contract>(
            AppContractOneKernel.Resolve<IDistributionCalculationService>(new object()).GetContractQueryByDistributionCalculation(null, classificationId, contractId, true))
            .Select(c => c.Id).ToList();
    }
}
