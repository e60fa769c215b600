/*
 * Builds the column list that contract analysis results are read into. It takes the contract
 * columns (leaving out any whose name contains the OcrCode field name, and the CurrentValue
 * column), every contract line column, five cost-center name columns, and the card code, card name
 * and two fiscal-id columns of the business partner. Contract columns are renamed with the "Cnt"
 * prefix, and line and cost-center columns with "Ln", so a contract column and a line column with
 * the same base name stay apart. ContractAnalysisQuery uses the same prefixes and alias helpers,
 * so its result column names match these columns.
 */
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractsAnalysis
{
    public class ContractAnalysis : TableAdapter
    {
        /// <summary>
        /// Shared with ContractAnalysisQuery, which builds its aliases from these prefixes;
        /// changing a prefix here changes the expected names on both sides.
        /// </summary>
        public static readonly string PrefixContract = "Cnt";
        public static readonly string PrefixLine = "Ln";

        public ContractAnalysis()
        {
            // Stays empty until FillUserFields is called; the constructor never loads user fields.
            UserFields = new List<UserFieldD>();
            // Runs in the constructor, so every instance already holds the full, prefixed column
            // set before GetData is used.
            AddColumns();
        }

        public List<UserFieldD> UserFields { get; set; }

        public override void Create()
        {
        }

        private void AddColumns()
        {
            // This filter must match the one in ContractAnalysisQuery.GetContractsToAnalysis, or
            // the query's aliased columns and these columns will not line up.
            var contractFields = new Contract().Collumns.Where(c => !c.Name.Contains(Contract.FieldsName.OcrCode) &&
                                                                c.Name != Contract.FieldsName.CurrentValue);
            var lineFields = new ContractLine().Collumns;
            var bpFields = new BusinessPartner().Collumns.Where(c =>
                                c.Name == BusinessPartner.FieldsName.CardCode ||
                                c.Name == BusinessPartner.FieldsName.CardName);
            var bpFiscalIdFields = new BusinessPartnerFiscalID().Collumns.Where(c =>
                                c.Name == BusinessPartnerFiscalID.FieldsName.TaxId0 ||
                                c.Name == BusinessPartnerFiscalID.FieldsName.TaxId4);
            var ccFields = CreateFieldsCostCenter();

            // Renaming happens before AddRange, so the base collection only ever receives prefixed
            // names for contract, line and cost-center columns; business partner and fiscal-id
            // columns keep their plain names.
            SetPrefixColumnsName(PrefixContract, contractFields);
            SetPrefixColumnsName(PrefixLine, lineFields);
            SetPrefixColumnsName(PrefixLine, ccFields);

            base.Collumns.AddRange(contractFields);
            base.Collumns.AddRange(lineFields);
            base.Collumns.AddRange(ccFields);
            base.Collumns.AddRange(bpFields);
            base.Collumns.AddRange(bpFiscalIdFields);
        }

        public void SetPrefixColumnsName(string prefix, IEnumerable<TableAdapterField> fields)
        {
            // Changes Name in place on each field object, unlike the alias helpers below, which
            // leave Name as it is.
            fields.ToList().ForEach(c => c.Name = prefix + c.Name);
        }

        public void SetPrefixColumnsAlias(string prefix, IEnumerable<TableAdapterField> fields)
        {
            // Only Alias is set, from prefix plus the unchanged Name; for example "Ln" and
            // "ItemCode" give the alias "LnItemCode".
            fields.ToList().ForEach(c => c.Alias = prefix + c.Name);
        }

        public void SetPrefixColumnsAlias(string prefix, IEnumerable<TableAdapterField> fields, string sufix)
        {
            fields.ToList().ForEach(c => c.Alias = prefix + c.Name + sufix);
        }

        public void FillUserFields()
        {
            // Replaces the list with every user field defined for the contract document type, both
            // header and line.
            UserFields = new ContractAnalysisQuery().GetUserFieldsFromContract();
        }

        private List<TableAdapterField> CreateFieldsCostCenter()
        {
            var fields = new List<TableAdapterField>();
            // Name-only string columns with no value; once prefixed they read "Ln" + the OcrCode
            // field name + "Name", the same names the query gives its cost-center subquery
            // columns.
            fields.Add(new TableAdapterField($"{ContractLineAbstract.FieldsName.OcrCode}Name", (string)null, DbType.String));
            fields.Add(new TableAdapterField($"{ContractLineAbstract.FieldsName.OcrCode2}Name", (string)null, DbType.String));
            fields.Add(new TableAdapterField($"{ContractLineAbstract.FieldsName.OcrCode3}Name", (string)null, DbType.String));
            fields.Add(new TableAdapterField($"{ContractLineAbstract.FieldsName.OcrCode4}Name", (string)null, DbType.String));
            fields.Add(new TableAdapterField($"{ContractLineAbstract.FieldsName.OcrCode5}Name", (string)null, DbType.String));
            return fields;
        }
    }
}
