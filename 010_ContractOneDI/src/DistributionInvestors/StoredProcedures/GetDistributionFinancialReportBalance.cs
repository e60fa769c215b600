/*
 * Describes the database procedure IV_C1_GetDistributionFinancialReportBalance and its seven
 * inputs: a report id and report category as text, three integer contract keys, and a start and
 * end date. The Definition struct gives the procedure name and a script file name, picking the
 * Hana variant when Connection.Instance.IsHana is true, and the constructor hands both to the
 * StoredProcedure base. Each property writes its value into the matching TableAdapterField and
 * reads it back through that field's typed getter.
 */
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.DistributionInvestors.StoredProcedures
{
    public class GetDistributionFinancialReportBalance : StoredProcedure
    {
        public struct Defintion
        {
            public static readonly string Name = "IV_C1_GetDistributionFinancialReportBalance";
            /// <summary>
            /// Evaluated once, on first use of the struct's statics. A later change of database
            /// type in the same process does not switch the script file.
            /// </summary>
            public static readonly string File = Connection.Instance.IsHana ? "GetDistributionFinancialReportBalanceHana" : "GetDistributionFinancialReportBalance";
        }

        /// <summary>
        /// Mirrors the literal parameter names used in the field declarations below. The two must
        /// stay identical when a parameter is renamed.
        /// </summary>
        public struct FieldName
        {
            public const string pReportId = "pReportId";
            public const string pReportCateg = "pReportCateg";
            public const string pContractId = "pContractId";
            public const string pContractLineId = "pContractLineId";
            public const string pContractLineDistribValueId = "pContractLineDistribValueId";
            public const string pDataStar = "pDataStar";
            public const string pDataEnd = "pDataEnd";
        }

        /// <summary>
        /// ReportId and ReportCateg are built with size arguments, 30 and 10, rather than a DbType,
        /// and are exposed as strings. The remaining fields are typed Int32 or DateTime.
        /// </summary>
        private TableAdapterField m_ReportId = new TableAdapterField("pReportId", "pReportId", 30);
        private TableAdapterField m_ReportCateg = new TableAdapterField("pReportCateg", "pReportCateg", 10);
        private TableAdapterField m_ContractId = new TableAdapterField("pContractId", "pContractId", DbType.Int32);
        private TableAdapterField m_ContractLineId = new TableAdapterField("pContractLineId", "pContractLineId", DbType.Int32);
        private TableAdapterField m_ContractLineDistribValueId = new TableAdapterField("pContractLineDistribValueId", "pContractLineDistribValueId", DbType.Int32);
        private TableAdapterField m_DataStar = new TableAdapterField("pDataStar", "pDataStar", DbType.DateTime);
        private TableAdapterField m_DataEnd = new TableAdapterField("pDataEnd", "pDataEnd", DbType.DateTime);

        public GetDistributionFinancialReportBalance() : base(Defintion.Name, Defintion.File)
        {
            OnlyCreate = true;
        }

        public string ReportId { get => m_ReportId.GetString(); set => m_ReportId.Value = value; }
        public string ReportCateg { get => m_ReportCateg.GetString(); set => m_ReportCateg.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        /// <summary>
        /// The three contract keys are separate Int32 parameters, so a caller sets each one it
        /// needs.
        /// </summary>
        public int ContractLineDistribValueId { get => m_ContractLineDistribValueId.GetInt32(); set => m_ContractLineDistribValueId.Value = value; }
        public DateTime DataStar { get => m_DataStar.GetDateTime(); set => m_DataStar.Value = value; }
        public DateTime DataEnd { get => m_DataEnd.GetDateTime(); set => m_DataEnd.Value = value; }
    }
}
