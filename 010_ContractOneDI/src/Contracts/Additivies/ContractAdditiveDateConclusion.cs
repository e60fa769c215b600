/*
 * Stores an additive's date changes: the contract's current conclusion and end dates beside the
 * new ones. The type is a TableAdapter for its own table and also implements
 * IContractAdditiveLine. UpdateContract applies only the new dates to a contract, inside a
 * transaction. The old dates are stored alongside but are not written to the contract.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

using System;

namespace ContractOne.DI.Contracts.Additivies
{
    public class ContractAdditiveDateConclusion : TableAdapter, IContractAdditiveLine
    {
        /// <summary>
        /// Id is declared with extra length and flag arguments, like the Id of the other additive
        /// tables.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id,
            FieldsDescription.Id, System.Data.DbType.Int32, 11,
            0, true, true);
        /// <summary>
        /// Passes explicit length, default and flag arguments that differ from those on Id.
        /// </summary>
        private readonly TableAdapterField _contractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId,
            FieldsDescription.ContractAdditiveId, System.Data.DbType.Int32, 11, null, false, false);
        private readonly TableAdapterField _newDate = new TableAdapterField(FieldsName.NewDate,
            FieldsDescription.NewDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField _oldDate = new TableAdapterField(FieldsName.OldDate,
            FieldsDescription.OldDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_OldDateEnd = new TableAdapterField(FieldsName.OldDateEnd, FieldsDescription.OldDateEnd, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_NewDateEnd = new TableAdapterField(FieldsName.NewDateEnd, FieldsDescription.NewDateEnd, System.Data.DbType.DateTime);

        public ContractAdditiveDateConclusion() :
            base(Definition.TableName)
        {
        }

        public ContractAdditiveDateConclusion(ContractAdditiveDateConclusion pContractAdditiveLine) :
            this()
        {
            this.CopyBy(pContractAdditiveLine);
        }

        /// <summary>
        /// A plain auto-property, not backed by a TableAdapterField like the columns above.
        /// </summary>
        public bool HaveNewDatesBeenChanged { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveDateConclusion");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string OldDate = "OldDate";
            public static readonly string NewDate = "NewDate";
            public static readonly string OldDateEnd = "OldDateEnd";
            public static readonly string NewDateEnd = "NewDateEnd";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Id");
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string OldDate = LanguageExtension.i18n("Dt conclusão atual");
            public static readonly string NewDate = LanguageExtension.i18n("Nova Dt conclusão");
            public static readonly string OldDateEnd = LanguageExtension.i18n("Dt. de Fim atual");
            public static readonly string NewDateEnd = LanguageExtension.i18n("Nova Dt. de Fim");
        }

        public int ContractAdditiveId
        {
            get { return _contractAdditiveId.GetInt32(); }
            set { _contractAdditiveId.Value = value; }
        }
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        /// <summary>
        /// The Old values hold the contract dates before the additive, and the New values hold the
        /// dates UpdateContract writes.
        /// </summary>
        public DateTime OldDate
        {
            get { return _oldDate.GetDateTime(); }
            set { _oldDate.Value = value; }
        }
        public DateTime NewDate
        {
            get { return _newDate.GetDateTime(); }
            set { _newDate.Value = value; }
        }
        public DateTime OldDateEnd
        {
            get { return m_OldDateEnd.GetDateTime(); }
            set { m_OldDateEnd.Value = value; }
        }
        public DateTime NewDateEnd
        {
            get { return m_NewDateEnd.GetDateTime(); }
            set { m_NewDateEnd.Value = value; }
        }

        /// <summary>
        /// Loads the contract by the id passed in, not by ContractAdditiveId, and sets
        /// DateConclusion from NewDate and DateEnd from NewDateEnd. trans.Complete is reached only
        /// after Update returns, so an exception from GetByKey or Update leaves the using block
        /// without completing the transaction.
        /// </summary>
        public void UpdateContract(int contractId)
        {
            using (TransManager trans = TransManager.GetTrans("default", true))
            {
                Contract contract = Factory.DBContractOne.GetByKey<Contract>(contractId, Localizations.LanguageExtension.i18n("Contrato"));
                contract.DateConclusion = NewDate;
                contract.DateEnd = NewDateEnd;
                contract.Update();
                trans.Complete();
            }
        }
    }
}
