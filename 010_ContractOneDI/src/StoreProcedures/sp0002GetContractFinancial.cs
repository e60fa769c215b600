/*
 * Runs the database object IV_C1_CashFlowPrevision, registered under the key
 * sp0002CashFlowPrevision, and turns its result rows into ContractPrevision objects. Properties
 * expose four TableAdapterField members holding a company, a contract type and a date range.
 * GetList executes the procedure and walks Result row by row, handing each row to
 * GetContractPrevision.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts;
using System.Data;
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0002GetContractFinancial : StoredProcedure
    {
        #region Global fields
        private TableAdapterField m_CompanyId = new TableAdapterField("CompanyId", "Empresa", DbType.Int32);
        private TableAdapterField m_ContractType = new TableAdapterField("ContractType", "Tipo de empresa", DbType.Int32);
        private TableAdapterField m_DateBegin = new TableAdapterField("DtBegin", "Data inicio", DbType.DateTime);
        private TableAdapterField m_DateEnd = new TableAdapterField("DtEnd", "Data final", DbType.DateTime);
        #endregion

        public sp0002GetContractFinancial() : base("IV_C1_CashFlowPrevision", new string[] { "sp0002CashFlowPrevision" })
        {

        }

        /// <summary>
        /// Empresa
        /// </summary>
        public int CompanyId { get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value; }

        /// <summary>
        /// Tipo do contrato
        /// </summary>
        public int ContractType { get => m_ContractType.GetInt32(); set => m_ContractType.Value = value; }

        /// <summary>
        /// Data Inicio
        /// </summary>
        public DateTime DateBegin { get => m_DateBegin.GetDateTime(); set => m_DateBegin.Value = value; }

        /// <summary>
        /// Data Final
        /// </summary>
        public DateTime DateEnd { get => m_DateEnd.GetDateTime(); set => m_DateEnd.Value = value; }


        public List<ContractPrevision> GetList()
        {
            List<ContractPrevision> oList = new List<ContractPrevision>();

            // Result is read only after this call, so each GetList call executes anew and never
            // reuses an earlier result set.
            Execute(true);

            // An empty Result yields an empty list, not null.
            foreach (DataRow row in Result.Rows)
            {
                oList.Add(GetContractPrevision(row));
            }

            return oList;
        }

        private ContractPrevision GetContractPrevision(DataRow row)
        {
            // Column names differ from property names in two places: BusinessPartner fills
            // CardName and InsTotal fills InstTotal. A missing column makes the DataRow indexer
            // throw, and a DBNull in a text column becomes an empty string through ToString.
            var oContract = new ContractPrevision()
            {
                ContractId = row["ContractId"].To<int>(),
                MeasurementId = row["MeasurementId"].To<int>(),
                CardName = row["BusinessPartner"].ToString(),
                DueDate = row["DueDate"].To<DateTime>(),
                InstTotal = row["InsTotal"].To<decimal>(),
                CashFlowType = row["CashFlowType"].ToString(),
                ContractTypeId = row["ContractTypeId"].To<int>(),
                ProjectId = row["ProjectId"].ToString(),
            };

            return oContract;
        }
    }

    public class ContractPrevision
    {
        public int ContractId { get; set; }
        public int MeasurementId { get; set; }
        public string CardName { get; set; }
        public DateTime DueDate { get; set; }
        public decimal InstTotal { get; set; }
        public string CashFlowType { get; set; }
        public int ContractTypeId { get; set; }
        public string ProjectId { get; set; }
        /// <summary>
        /// Shares storage with ContractTypeId. The cast does no range check, so an id outside
        /// ContractTypeEnum gives an unnamed enum value.
        /// </summary>
        public ContractTypeEnum ContractTypeEnum { get => (ContractTypeEnum)ContractTypeId; set => ContractTypeId = (int)value; }
    }

    public class CashFlowCompanySourceId
    {
        public int CompanySourceId { get; set; }
    }
}
