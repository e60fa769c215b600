/*
 * Holds one withholding-tax line of a measurement as a TableAdapter row, with one
 * TableAdapterField per column and typed properties that read and write those fields. A row is
 * filled from either a contract tax line or a measurement line tax. Both fill methods copy the tax
 * definition and then compute TaxSum through ContractTax.GetTaxSum, so TaxBase has to be set
 * beforehand. One handler, shared by add and update, requires MeasurementId, WtCode and Category.
 * IsPaymentCategory tests for category "P", using the stored Category or, when that is empty, the
 * SBO withholding-tax record.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using Obberel.DI;
using System;
using System.ComponentModel;

namespace ContractOne.DI.Measurements
{
    public class MeasurementTax : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementTax");
        }

        /// <summary>
        /// Registers TaxBase and Rate in the notify list and attaches one validation handler to
        /// both OnBeforeAdd and OnBeforeUpdate, so inserts and updates pass the same checks.
        /// </summary>
        public MeasurementTax() : base(Definition.TableName, false)
        {
            this.PropertyChangedNotify = new System.Collections.Generic.List<string>()
                                         {
                                            FieldsName.TaxBase,
                                            FieldsName.Rate
                                         };
            this.PropertyChanged += MeasurementTax_PropertyChanged;

            this.OnBeforeAdd += MeasurementTax_OnBeforeSave;
            this.OnBeforeUpdate += MeasurementTax_OnBeforeSave;
        }

        #region Fields
        /// <summary>
        /// These strings are the names handed to the TableAdapterField members below and to
        /// PropertyChangedNotify. Renaming one changes the name every use of it receives.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ContractTaxId = "ContractTaxId";
            public static readonly string WtCode = "WtCode";
            public static readonly string WtName = "WtName";
            public static readonly string Rate = "Rate";
            public static readonly string EffecDate = "EffecDate";
            public static readonly string PrctBsAmnt = "PrctBsAmnt";
            public static readonly string TaxBase = "TaxBase";
            public static readonly string TaxSum = "TaxSum";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string Category = "Category";
        }
        /// <summary>
        /// Each label goes through i18n once, when the struct's static fields are initialized, not
        /// on every read.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ContractTaxId = "Linha do Contrato".i18n();
            public static readonly string WtCode = "Código do Imposto".i18n();
            public static readonly string WtName = "Nome do Imposto".i18n();
            public static readonly string Rate = "Taxa".i18n();
            public static readonly string EffecDate = "Efetivo desde".i18n();
            public static readonly string PrctBsAmnt = "% do Valor Base".i18n();
            public static readonly string TaxBase = "Base de Cálculo".i18n();
            public static readonly string TaxSum = "Total do Imposto".i18n();
            public static readonly string DocEntry = "Provisão de Imposto".i18n();
            public static readonly string Category = "Categoria".i18n();
        }
        #endregion

        #region Variables              
        /// <summary>
        /// m_Id is the only field built with the extra numeric and boolean arguments. WtCode,
        /// WtName and Category are built with a single number in place of a DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractTaxId = new TableAdapterField(FieldsName.ContractTaxId, FieldsDescription.ContractTaxId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        private readonly TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 50);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsDescription.EffecDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_PrctBsAmnt = new TableAdapterField(FieldsName.PrctBsAmnt, FieldsDescription.PrctBsAmnt, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, FieldsDescription.Category, 1);
        #endregion

        #region Properties                
        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// From here through PrctBsAmnt the setters are private. Code outside this class cannot
        /// assign the tax definition directly; the two Fill methods set it. TaxBase, TaxSum,
        /// DocEntry and Category stay publicly settable.
        /// </summary>
        public int ContractTaxId
        {
            get { return m_ContractTaxId.GetInt32(); }
            private set { m_ContractTaxId.Value = value; }
        }

        public string WtCode
        {
            get { return m_WtCode.GetString(); }
            private set { m_WtCode.Value = value; }
        }

        public string WtName
        {
            get { return m_WtName.GetString(); }
            private set { m_WtName.Value = value; }
        }

        public decimal Rate
        {
            get { return m_Rate.GetDecimal(); }
            private set { m_Rate.Value = value; }
        }

        public DateTime EffecDate
        {
            get { return m_EffecDate.GetDateTime(); }
            private set { m_EffecDate.Value = value; }
        }

        public decimal PrctBsAmnt
        {
            get { return m_PrctBsAmnt.GetDecimal(); }
            private set { m_PrctBsAmnt.Value = value; }
        }

        public decimal TaxBase
        {
            get { return m_TaxBase.GetDecimal(); }
            set { m_TaxBase.Value = value; }
        }

        public decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public string Category
        {
            get { return m_Category.GetString(); }
            set { m_Category.Value = value; }
        }
        #endregion

        #region Events functions

        private void MeasurementTax_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Rounds the GetTaxSum result to two decimals with Math.Round's default midpoint-to-even
        /// rule, so 12.345 becomes 12.34 and 12.355 becomes 12.36. This is the only place in the
        /// class that computes TaxSum.
        /// </summary>
        private void RefreshTaxSum()
        {
            TaxSum = Math.Round(ContractTax.GetTaxSum(this.EffecDate, this.TaxBase, this.PrctBsAmnt, this.Rate),2);
        }
        
        /// <summary>
        /// Throws a plain Exception when MeasurementId is 0, or when WtCode or Category is null or
        /// empty. The checks run in that order, so only the first missing value is reported.
        /// FillByContractTax does not set MeasurementId, so callers must assign it before adding.
        /// </summary>
        private void MeasurementTax_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            if(this.MeasurementId == 0)
                throw new Exception("Medição é obrigatório no imposto.".i18n());

            if(string.IsNullOrEmpty(this.WtCode))
                throw new Exception("O Código do imposto é obrigatório.".i18n());

            if (string.IsNullOrEmpty(this.Category))
                throw new Exception("Categoria do imposto não informada.");

        }
        #endregion
        /// <summary>
        /// Chaining to this() subscribes the notify list and the save handlers first, and only then
        /// passes pMeasurementTax to CopyBy.
        /// </summary>
        public MeasurementTax(MeasurementTax pMeasurementTax) : this()
        {
            this.CopyBy<MeasurementTax>(pMeasurementTax);
        }

        /// <summary>
        /// Copies the contract tax definition and then recomputes TaxSum from the TaxBase the row
        /// already holds, so TaxBase must be assigned before this call.
        /// </summary>
        public void FillByContractTax(ContractTax pTax)
        {
            // This stores the contract tax line id.
            this.ContractTaxId = pTax.Id;            
            this.WtCode = pTax.WtCode;
            this.WtName = pTax.WtName;
            this.EffecDate = pTax.EffecDate;
            this.PrctBsAmnt = pTax.PrctBsAmnt;
            this.Rate = pTax.Rate;
            this.Category = pTax.Category;

            this.RefreshTaxSum();        
        }

        /// <summary>
        /// Unlike FillByContractTax, this sets MeasurementId from the line tax and leaves
        /// ContractTaxId untouched.
        /// </summary>
        public void FillByMeasurementLineTax(MeasurementLineTax pTax)
        {
            this.MeasurementId = pTax.MeasurementId;
            this.WtCode = pTax.WtCode;
            this.WtName = pTax.WtName;
            this.EffecDate = pTax.EffecDate;
            this.PrctBsAmnt = pTax.PrctBsAmnt;
            this.Rate = pTax.Rate;
            this.Category = pTax.Category;

            this.RefreshTaxSum();              
        }

        /// <summary>
        /// A non-empty Category decides on its own, by case-sensitive equality with "P", so "p" is
        /// not payment. Only a null or empty Category leads to the SBO lookup.
        /// </summary>
        public bool IsPaymentCategory()
        {
            return !string.IsNullOrEmpty(this.Category) ? this.Category.Equals("P") : IsCategoryIsPayment();
        }

        /// <summary>
        /// Gets the company from Sbo.SboCompany.SboCompanyFromUi before any check. It returns false
        /// for a blank WtCode without querying; otherwise it reads the withholding-tax record from
        /// that company's database and tests its Category against "P".
        /// </summary>
        private bool IsCategoryIsPayment()
        {
            var sboCompany = Sbo.SboCompany.SboCompanyFromUi;

            if (string.IsNullOrEmpty(this.WtCode) || string.IsNullOrWhiteSpace(this.WtCode))
                return false;

            var sboWtCode = Obberel.DI.B1.Helpers.B1Helper.GetWitholdingTax(this.WtCode, sboCompany.CompanyDB);
            return sboWtCode.Category == "P";
        }
    }
}
