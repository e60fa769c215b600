/*
 * Defines the fixed list of release value origins as a TableAdapterDomain keyed by
 * ReleaseValueOriginEnum. The constructor subscribes a handler to OnBeforeLoadValues. The handler
 * fills InicialValues with one ReleaseValueOrigin per listed enum member, each pairing the enum
 * value as ID with the description returned by Helper.GetEnumDescription. The table name comes
 * from the private Definition struct.
 */
using Obberel.DI;
using SapHanaServiceLayerClient.Domain;
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class ReleaseValueOrigin : TableAdapterDomain<ReleaseValueOriginEnum>
    {
        public ReleaseValueOrigin() : base(Definition.TableName)
        {
            // The list is built only when OnBeforeLoadValues is raised, not in the constructor
            // itself.
            this.OnBeforeLoadValues += new TableAdapterEventHandler(this.ReleaseValueOrigin_OnBeforeLoadValues);
        }

        private void ReleaseValueOrigin_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each time the event fires, InicialValues is replaced by a new list of nine entries,
            // in the order written here. Each inner ReleaseValueOrigin runs this constructor and
            // subscribes its own handler, but that handler builds a list only if that instance's
            // event is raised.
            this.InicialValues = new List<TableAdapter>
            {
                new ReleaseValueOrigin {
                                // ID and Description come from the same enum member, so a member's
                                // label always matches what Helper.GetEnumDescription returns for
                                // it.
                                ID = ReleaseValueOriginEnum.None,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.None)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.Manual,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.Manual)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.Contract,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.Contract)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.TitleOrLcm,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.TitleOrLcm)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.FinancialReport,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.FinancialReport)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.AccountingAccountBalance,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.AccountingAccountBalance)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.CalculatedBase,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.CalculatedBase)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.Calculated,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.Calculated)},
                        new ReleaseValueOrigin {
                                ID = ReleaseValueOriginEnum.PreviousBase,
                                Description = Helper.GetEnumDescription(ReleaseValueOriginEnum.PreviousBase)}
            };
        }

        /// <summary>
        /// Unlike DistributionCalculation's public Definition, this one is private and is used only
        /// by the constructor's base call.
        /// </summary>
        private struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ReleaseValueOrigin");
        }
    }
}
