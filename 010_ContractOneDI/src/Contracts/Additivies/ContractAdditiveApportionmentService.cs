/*
 * Rebuilds the apportionments of an additive line from the contract line's apportionments that are
 * in effect on the server's current date. Each source apportionment is mapped to a new
 * ContractAdditiveApportionment. Partner, item and percentage are copied over, while value and
 * quantity are derived from the additive line's balances. The result replaces the line's
 * Apportionments list.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveApportionmentService : IContractAdditiveApportionmentService
    {
        public void AddAdditiveApportionments(ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            List<ContractAdditiveApportionment> contractAdditiveApportionments = CreateAdditiveApportionmentByApportionments(additive, additiveLine);
            // Clearing before AddRange makes the call replace the list rather than append to it,
            // so calling it twice leaves one set, not duplicates.
            additiveLine.Apportionments.Clear();
            additiveLine.Apportionments.AddRange(contractAdditiveApportionments);
        }

        private List<ContractAdditiveApportionment> CreateAdditiveApportionmentByApportionments(ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            var apportionmentService = new ApportionmentService();

            // Only apportionments effective on the database server's current date are used, so the
            // result depends on when this runs.
            List<Apportionment> apportionments = apportionmentService.GetEffectiveApportionments(additive.ContractId, additiveLine.ContractLineId,
                DataBaseAdapter.GetServerDate());

            List<ContractAdditiveApportionment> contractAdditiveApportionments = new List<ContractAdditiveApportionment>();
            foreach (var appByCntLine in apportionments)
            {
                var apportionamento = CreateAdditiveApportionmentByApportionment(appByCntLine, additive, additiveLine);

                contractAdditiveApportionments.Add(apportionamento);
            }

            return contractAdditiveApportionments;
        }

        /// <summary>
        /// Builds each row through the factory instead of new and fills it from three sources:
        /// partner and item data come from the apportionment, ids come from the additive, and price
        /// and balances come from the additive line.
        /// </summary>
        private static ContractAdditiveApportionment CreateAdditiveApportionmentByApportionment(Apportionment appByCntLine, ContractAdditive additive, ContractAdditiveLine additiveLine)
        {
            ContractAdditiveApportionment apportionamento = Factory.DBContractOne.CreateObject<ContractAdditiveApportionment>();

            apportionamento.LineNum = appByCntLine.LineNum;
            apportionamento.CardCode = appByCntLine.CardCode;
            // This runs after CardCode, whose setter may look up a name, so the apportionment's
            // CardName is the value that remains.
            apportionamento.CardName = appByCntLine.CardName;
            apportionamento.CompanyId = additive.CompanyId;
            apportionamento.ContractId = additive.ContractId;
            apportionamento.ContractLineId = additiveLine.ContractLineId;
            apportionamento.ItemCode = appByCntLine.ItemCode;
            apportionamento.ItemName = appByCntLine.ItemName;
            apportionamento.Usages = appByCntLine.Usages;
            apportionamento.WhsCode = appByCntLine.WhsCode;
            apportionamento.AlternativeItemName = appByCntLine.AlternativeItemName;
            apportionamento.PriceUnit = additiveLine.PriceUnit;
            apportionamento.Percentage = appByCntLine.Percentage;
            // Divides Percentage by 100 first: a LineTotalBalance of 1000 with Percentage 25 gives
            // 1000 * 0.25 = 250.
            apportionamento.Value = additiveLine.LineTotalBalance * (appByCntLine.Percentage / 100);
            apportionamento.Quantity = additiveLine.QuantityBalance * (appByCntLine.Percentage / 100);

            return apportionamento;
        }
    }
}
