/*
 * Describes the database procedure IV_C1_GetDistributionAccountBalance and its six inputs: an
 * account code, three integer contract keys and a start and end date. The Definition struct gives
 * the procedure name and the script file name, and both go to the StoredProcedure base. The Hana
 * script is chosen when Connection.Instance.IsHana is true. Each public property writes into its
 * TableAdapterField on set and reads back through that field's typed getter.
 */
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.DistributionInvestors.StoredProcedures
{
    public class GetDistributionAccountBalance : StoredProcedure
    {
        public struct Defintion
        {
            public static readonly string Name = "IV_C1_GetDistributionAccountBalance";
            /// <summary>
            /// Static readonly, so the file choice is made once, when the struct's statics are
            /// first touched. It reflects the connection type at that moment, not at each call.
            /// </summary>
            public static readonly string File = Connection.Instance.IsHana ? "GetDistributionAccountBalanceHana" : "GetDistributionAccountBalance";
        }

        /// <summary>
        /// These constants repeat the literal names given to the fields below. Keep the two in step
        /// when a parameter is renamed.
        /// </summary>
        public struct FieldName
        {
            public const string pAccount = "pAccount";
            public const string pContractId = "pContractId";
            public const string pContractLineId = "pContractLineId";
            public const string pContractLineDistribValueId = "pContractLineDistribValueId";
            public const string pDataStar = "pDataStar";
            public const string pDataEnd = "pDataEnd";
        }

        /// <summary>
        /// Unlike the other five fields, this one is built with a numeric size argument (30)
        /// instead of a DbType, matching the string-typed Account property.
        /// </summary>
        private TableAdapterField m_Account = new TableAdapterField("pAccount", "pAccount", 30);
        private TableAdapterField m_ContractId = new TableAdapterField("pContractId", "pContractId", DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField("pContractLineId", "pContractLineId", DbType.Int32);
        private TableAdapterField m_ContractLineDistribValueId = new TableAdapterField("pContractLineDistribValueId", "pContractLineDistribValueId", DbType.Int32);
        private TableAdapterField m_DataStar = new TableAdapterField("pDataStar", "pDataStar", DbType.DateTime);
        private TableAdapterField m_DataEnd = new TableAdapterField("pDataEnd", "pDataEnd", DbType.DateTime);

        public GetDistributionAccountBalance() : base(Defintion.Name, Defintion.File)
        {
            OnlyCreate = true;
        }

        public string Account { get => m_Account.GetString(); set => m_Account.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public int ContractLineDistribValueId { get => m_ContractLineDistribValueId.GetInt32(); set => m_ContractLineDistribValueId.Value = value; }
        /// <summary>
        /// The setters store whatever DateTime is given. Nothing here checks that DataStar is
        /// before DataEnd.
        /// </summary>
        public DateTime DataStar { get => m_DataStar.GetDateTime(); set => m_DataStar.Value = value; }
        public DateTime DataEnd { get => m_DataEnd.GetDateTime(); set => m_DataEnd.Value = value; }
    }
}
