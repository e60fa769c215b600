/*
 * Maps one row of the contract-line distribution accounting table, which pairs a contract line
 * with an accounting scenario and an undertaking and records who changed it and when. Each public
 * property reads or writes a private TableAdapterField, so those field objects hold the row's
 * column values. The constructor hooks the base's before-add and before-update events to Validate.
 * Validate rejects a zero ContractLineId and then calls ValidateValues for the scenario check, so
 * either event throws unless both ids are set.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    public class ContractLineDistributionAccounting : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the bare entity name, the
            /// same way the other adapters in this folder resolve theirs.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineDistributionAccounting");
        }

        /// <summary>
        /// Id is the only field declared with the extra arguments after its DbType; the other
        /// fields take just a name, a description and a type or number.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, ContractLineDistributionAccounting.FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_AccountingScenarioId = new TableAdapterField(FieldsName.AccountingScenarioId, ContractLineDistributionAccounting.FieldsDescription.AccountingScenarioId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, ContractLineDistributionAccounting.FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, ContractLineDistributionAccounting.FieldsDescription.DateChange, DbType.DateTime);
        /// <summary>
        /// UserChange passes a number where the other fields pass a DbType, so it uses a different
        /// TableAdapterField overload.
        /// </summary>
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, ContractLineDistributionAccounting.FieldsDescription.UserChange, 50);

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string AccountingScenarioId = "AccountingScenarioId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string DateChange = "DateChange";
            public static readonly string UserChange = "UserChange";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractLineId = "Cód. Linha".i18n();
            public static readonly string AccountingScenarioId = "Cenário de Contabilização".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        /// <summary>
        /// The validation handlers are registered here, so every instance checks itself before
        /// being added or updated, including instances built through the copy constructor.
        /// </summary>
        public ContractLineDistributionAccounting() : base(Definition.TableName, true)
        {
            OnBeforeAdd += new TableAdapterEventHandler(LimitValueDefinition_OnBeforeAdd);
            OnBeforeUpdate += new TableAdapterEventHandler(LimitValueDefinition_OnBeforeUpdate);
        }

        public ContractLineDistributionAccounting(ContractLineDistributionAccounting contractLineDistributionAccounting) : this()
        {
            // This runs after this(), so the event handlers are already wired when CopyBy fills
            // the fields from the source.
            CopyBy(contractLineDistributionAccounting);
        }
        private void LimitValueDefinition_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void LimitValueDefinition_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public ContractLineDistributionAccounting LimitValueRef { get; set; }

        private void Validate()
        {
            // Zero counts as not informed, so the contract line must be set to a non-zero id
            // before saving. This check comes before the scenario check, so a row missing both ids
            // reports the line first.
            if (ContractLineId == 0)
            {
                throw new Exception("A linha do contrato não foi informada".i18n());
            }
            ValidateValues();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }
        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public int AccountingScenarioId
        {
            get => m_AccountingScenarioId.GetInt32();
            set => m_AccountingScenarioId.Value = value;
        }
        public int UndertakingId
        {
            get => m_UndertakingId.GetInt32();
            set => m_UndertakingId.Value = value;
        }
        public DateTime DateChange
        {
            get => m_DateChange.GetDateTime();
            set => m_DateChange.Value = value;
        }
        public string UserChange
        {
            get => m_UserChange.GetString();
            set => m_UserChange.Value = value;
        }

        /// <summary>
        /// Public, so callers can check the scenario on its own. Validate also calls it, so the
        /// before-add and before-update hooks enforce it too. UndertakingId is not checked anywhere
        /// here, so 0 is accepted.
        /// </summary>
        public void ValidateValues()
        {
            if (AccountingScenarioId == 0)
            {
                throw new Exception("O cenário de contabilização não foi informado".i18n());
            }
        }
    }
}
