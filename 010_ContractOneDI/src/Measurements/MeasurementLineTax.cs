/*
 * Maps one withholding-tax line of a measurement line onto a TableAdapter table and keeps its tax
 * total current. Each column is a TableAdapterField exposed through a typed property. The
 * constructor wires change notification so that edits to the rate, either base or the percentage
 * recompute TaxSum, and wires pre-add and pre-update checks that throw to block the write. Tax
 * data comes either from a contract tax line or from a B1 withholding tax definition, and TaxSum
 * is recomputed explicitly after the copy. The payment category is read from the row, or looked up
 * in the company's withholding tax setup and stored back.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using Obberel.DI;
using Obberel.DI.B1.Helpers;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Measurements
{
    public class MeasurementLineTax : TableAdapter
    {

        /// <summary>
        /// Holds the table name built by Prefix.DefaultTableName, computed once when the struct's
        /// static fields initialise.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineTax");
        }

        /// <summary>
        /// These names both build the fields and are matched in the PropertyChanged handler, so
        /// renaming one changes the column and the recalculation trigger together.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ContractTaxId = "ContractTaxId";
            public static readonly string WtCode = "WtCode";
            public static readonly string WtName = "WtName";
            public static readonly string Rate = "Rate";
            public static readonly string EffecDate = "EffecDate";
            public static readonly string PrctBsAmnt = "PrctBsAmnt";
            public static readonly string TaxBase = "TaxBase";
            public static readonly string TaxCalcBase = "TaxCalcBase";
            public static readonly string TaxSum = "TaxSum";
            public static readonly string Category = "Category";
        }

        /// <summary>
        /// Localized labels, translated once when the static fields initialise rather than on each
        /// read.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string MeasurementLineId = "Medição".i18n();
            public static readonly string ContractTaxId = "Linha do Contrato".i18n();
            public static readonly string WtCode = "Código do Imposto".i18n();
            public static readonly string WtName = "Nome do Imposto".i18n();
            public static readonly string Rate = "Taxa".i18n();
            public static readonly string EffecDate = "Efetivo desde".i18n();
            public static readonly string PrctBsAmnt = "% do Valor Base".i18n();
            public static readonly string TaxBase = "Base de Cálculo".i18n();
            public static readonly string TaxCalcBase = "Antes Desc. Base de Cálculo".i18n();
            public static readonly string TaxSum = "Total do Imposto".i18n();
            public static readonly string Category = "Categoria".i18n();
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// The column is named MeasurementLineId but is read and written through the MeasurementId
        /// property.
        /// </summary>
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractTaxId = new TableAdapterField(FieldsName.ContractTaxId, FieldsDescription.ContractTaxId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        private readonly TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 50);
        private readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsDescription.EffecDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_PrctBsAmnt = new TableAdapterField(FieldsName.PrctBsAmnt, FieldsDescription.PrctBsAmnt, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_TaxCalcBase = new TableAdapterField(FieldsName.TaxCalcBase, FieldsDescription.TaxCalcBase, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, FieldsDescription.Category, 1);

        public MeasurementLineTax() : base(Definition.TableName, false)
        {
            // Lists the four inputs of the tax sum for change notification; TaxSum is neither
            // listed here nor checked in the handler, so RefreshTaxSum writing it does not loop
            // back into a recalculation.
            PropertyChangedNotify = new List<string>
            {
                FieldsName.TaxBase, FieldsName.Rate, FieldsName.TaxCalcBase, FieldsName.PrctBsAmnt
            };

            PropertyChanged += MeasurementTaxLine_PropertyChanged;
            // Handlers on OnBeforeAdd run in subscription order, so on add the measurement check
            // runs before ValidFields; updates run only ValidFields and skip the measurement
            // check.
            OnBeforeAdd += MeasurementTaxLine_OnAfterSave;
            OnBeforeUpdate += MeasurementLineTax_OnBeforeAdd;
            OnBeforeAdd += MeasurementLineTax_OnBeforeAdd;
        }

        /// <summary>
        /// Shared by the add and update events; any exception from ValidFields aborts the write.
        /// </summary>
        private void MeasurementLineTax_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            ValidFields();
        }

        /// <summary>
        /// Public so callers can run the same checks before saving. PrctBsAmnt must lie in (0,
        /// 100]: 0 and -5 fail, 0.01 and 100 pass, 100.5 fails.
        /// </summary>
        public void ValidFields()
        {
            if (string.IsNullOrEmpty(WtCode))
                throw new Exception("O Código do imposto é obrigatório.".i18n());
            
            if (PrctBsAmnt > 100 || PrctBsAmnt <= 0)
                throw new Exception("Valor inválido para o campo [% do valor Base]".i18n());
        }

        private void MeasurementTaxLine_OnAfterSave(object Sender, TableAdapterEventArgs e)
        {
            // Runs before the row is added, so the exception stops the add.
            if (this.MeasurementId == 0)
                throw new Exception("Medição é obrigatório no imposto.".i18n());
        }

        /// <summary>
        /// Calls this() first so the handlers and notify list are in place before CopyBy writes the
        /// copied values.
        /// </summary>
        public MeasurementLineTax(MeasurementLineTax pMeasurementTaxLine) : this()
        {
            CopyBy(pMeasurementTaxLine);
        }
       
        /// <summary>
        /// A change to any one of the four inputs recomputes TaxSum at once, so the total follows
        /// every single edit.
        /// </summary>
        private void MeasurementTaxLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == FieldsName.Rate || 
                e.PropertyName == FieldsName.TaxBase ||
                e.PropertyName == FieldsName.TaxCalcBase || 
                e.PropertyName == FieldsName.PrctBsAmnt)
                RefreshTaxSum();
            
        }
        
        public void RefreshTaxSum()
        {
            // The GuaranteeTax list is fetched on every call; a WtCode matching any guarantee tax
            // selects TaxCalcBase, the base before discount, and any other code selects TaxBase.
            var guarantees = DBContractOne.GetAll<GuaranteeTax>();
            var isWarranty = guarantees.Exists(c=> c.WtCode == WtCode);

            // Math.Round on a decimal with two places rounds midpoints to even: 12.345 becomes
            // 12.34 and 12.355 becomes 12.36.
            TaxSum = Math.Round(ContractTax.GetTaxSum(EffecDate,   isWarranty ? TaxCalcBase :TaxBase, PrctBsAmnt, Rate),2);
        }

        /// <summary>
        /// Copies the tax definition but not TaxBase or TaxCalcBase, which the caller must supply.
        /// The final RefreshTaxSum is needed because WtCode and EffecDate also affect the sum, yet
        /// neither is a change trigger.
        /// </summary>
        public void FillByContractTax(ContractTax pTax)
        {
            // ContractTaxId takes the contract tax line's id.
            ContractTaxId = pTax.Id;
            WtCode = pTax.WtCode;
            WtName = pTax.WtName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }


        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Backed by the MeasurementLineId column; the add check treats 0 as missing.
        /// </summary>
        public int MeasurementId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }

        /// <summary>
        /// The setter is private, so outside code can set this link only through FillByContractTax.
        /// </summary>
        public int ContractTaxId
        {
            get { return m_ContractTaxId.GetInt32(); }
            private set { m_ContractTaxId.Value = value; }
        }

        public string WtCode
        {
            get { return m_WtCode.GetString(); }
            set { m_WtCode.Value = value; }
        }

        public string WtName
        {
            get { return m_WtName.GetString(); }
            set { m_WtName.Value = value; }
        }

        public decimal Rate
        {
            get { return m_Rate.GetDecimal(); }
            set { m_Rate.Value = value; }
        }

        public DateTime EffecDate
        {
            get { return m_EffecDate.GetDateTime(); }
            set { m_EffecDate.Value = value; }
        }

        public decimal PrctBsAmnt
        {
            get { return m_PrctBsAmnt.GetDecimal(); }
            set { m_PrctBsAmnt.Value = value; }
        }

        public decimal TaxBase
        {
            get => m_TaxBase.GetDecimal();
            set => m_TaxBase.Value = value;
        }
        
        public decimal TaxCalcBase
        {
            get => m_TaxCalcBase.GetDecimal();
            set => m_TaxCalcBase.Value = value;
        }

        public decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        public string Category
        { 
            get { return m_Category.GetString();}
            set { m_Category.Value = value;}
        }
        

        /// <summary>
        /// Performs the same copy as FillByContractTax but from a B1 withholding tax. ContractTaxId
        /// keeps its current value.
        /// </summary>
        public void SetWithholdingTax(Obberel.DI.B1.WithholdingTaxes.WithholdingTax pTax)
        {
            WtCode = pTax.WTCode;
            WtName = pTax.WTName;
            EffecDate = pTax.EffecDate;
            PrctBsAmnt = pTax.PrctBsAmnt;
            Rate = pTax.Rate;
            Category = pTax.Category;
            RefreshTaxSum();
        }

        /// <summary>
        /// A stored Category wins and is compared case-sensitively with "P"; only an empty Category
        /// leads to the lookup.
        /// </summary>
        public bool IsPaymentCategory()
        {
            return !string.IsNullOrEmpty(Category) ? Category.Equals("P") : IsCategoryIsPayment();
        }

        private bool IsCategoryIsPayment()
        {
            // The company comes from the UI connection, and its CompanyDB names the database that
            // is queried.
            Company oCompany = SboCompany.SboCompanyFromUi;    
            
            // A blank or whitespace code returns false without any lookup.
            if(string.IsNullOrEmpty(WtCode) || string.IsNullOrWhiteSpace(WtCode)) return false;
            var tax = B1Helper.GetWitholdingTax(WtCode, oCompany.CompanyDB); 
            // Writes the looked-up category onto the row, so the next IsPaymentCategory call
            // answers from the field without a lookup.
            Category = tax.Category;

            return tax.Category == "P";
        }
    }

   
}
