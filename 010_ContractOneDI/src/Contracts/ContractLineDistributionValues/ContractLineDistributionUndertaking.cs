/*
 * Maps one row of the contract-line distribution undertaking table: a contract and line paired
 * with an undertaking, with the undertaking's code and name stored alongside its id. Scalar
 * properties read and write private TableAdapterFields. DistributionValues and
 * DistributionAccountings are plain lists that hold the related value and accounting objects in
 * memory for this undertaking. Unlike the value and accounting adapters beside it, this class
 * registers no before-add or before-update handlers, so nothing here rejects zero ids.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    public class ContractLineDistributionUndertaking : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractLineDistributionUndertaking");
        }

        /// <summary>
        /// Id is the only field given the extra constructor arguments after its DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, ContractLineDistributionUndertaking.FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, ContractLineDistributionUndertaking.FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, ContractLineDistributionUndertaking.FieldsDescription.UndertakingId, DbType.Int32);
        /// <summary>
        /// Code and name pass a number instead of a DbType, the same overload that UserChange and
        /// the account and report fields use in the other adapters.
        /// </summary>
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, ContractLineDistributionUndertaking.FieldsDescription.UndertakingCode, 20);
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, ContractLineDistributionUndertaking.FieldsDescription.UndertakingName, 100);


        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string ContractId = "Cód. Contrato";
            public static readonly string ContractLineId = "Cód. Linha";
            public static readonly string UndertakingId = "Id.Empreendimento";
            public static readonly string UndertakingCode = "Cod.Empreendimento";
            public static readonly string UndertakingName = "Empreendimento";
        }

        /// <summary>
        /// Replaces both child lists with new empty ones and discards whatever they held. Until
        /// this runs, the auto-properties hold their default null, so code that adds to them before
        /// Create must assign the lists itself.
        /// </summary>
        public override void Create()
        {
            this.DistributionValues = new List<ContractLineDistributionValue>();
            this.DistributionAccountings = new List<ContractLineDistributionAccounting>();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }
        public int ContractLineId
        {
            get => m_ContractLineId.GetInt32();
            set => m_ContractLineId.Value = value;
        }

        public int UndertakingId
        {
            get => m_UndertakingId.GetInt32();
            set => m_UndertakingId.Value = value;
        }

        public string UndertakingCode
        {
            get => m_UndertakingCode.GetString();
            set => m_UndertakingCode.Value = value;
        }

        public string UndertakingName
        {
            get => m_UndertakingName.GetString();
            set => m_UndertakingName.Value = value;
        }

        /// <summary>
        /// These lists are not TableAdapterFields, so their contents live on the object apart from
        /// the row's column values.
        /// </summary>
        public List<ContractLineDistributionValue> DistributionValues { get; set; }
        public List<ContractLineDistributionAccounting> DistributionAccountings { get; set; }
    }
}
