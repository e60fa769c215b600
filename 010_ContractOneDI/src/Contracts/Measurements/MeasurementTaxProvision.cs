/*
 * Maps one row of the measurement tax provision table onto typed properties, each backed by a
 * TableAdapterField column definition. A provision is filled from a MeasurementTax by copying its
 * values, and FillByMeasurementTaxes does this for a whole list, creating each object through
 * DBContractOne.CreateObject. Before insert and before update, the same handler requires a
 * MeasurementId and a WtCode and stamps CreatedDate with the server date. The tax-detail setters
 * ContractTaxId through PrctBsAmnt are private, so outside code cannot assign them directly;
 * within this class FillByMeaurementTax sets them from the source tax.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.Measurements
{
    /// <summary>
    /// Object definition for 'Measurement Tax Provision'.
    /// </summary>
    public class MeasurementTaxProvision : TableAdapter
    {
        /// <summary>
        /// TableName is passed to the base constructor as the table this adapter maps.
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Table name.
            /// </summary>
            public static readonly string TableName = "MeasurementTaxProvision".DefaultTableName();
        }

        /// <summary>
        /// Column names used to build the TableAdapterField definitions below; each entry must
        /// match its column.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Id
            /// </summary>
            public static readonly string Id = "Id";
            /// <summary>
            /// MeasurementId
            /// </summary>
            public static readonly string MeasurementId = "MeasurementId";
            /// <summary>
            /// ContractTaxId
            /// </summary>
            public static readonly string ContractTaxId = "ContractTaxId";
            /// <summary>
            /// WtCode
            /// </summary>
            public static readonly string WtCode = "WtCode";
            /// <summary>
            /// WtName
            /// </summary>
            public static readonly string WtName = "WtName";
            /// <summary>
            /// Rate
            /// </summary>
            public static readonly string Rate = "Rate";
            /// <summary>
            /// EffecDate
            /// </summary>
            public static readonly string EffecDate = "EffecDate";
            /// <summary>
            /// PrctBsAmnt
            /// </summary>
            public static readonly string PrctBsAmnt = "PrctBsAmnt";
            /// <summary>
            /// TaxBase
            /// </summary>
            public static readonly string TaxBase = "TaxBase";
            /// <summary>
            /// TaxSum
            /// </summary>
            public static readonly string TaxSum = "TaxSum";
            /// <summary>
            /// DocEntry
            /// </summary>
            public static readonly string DocEntry = "DocEntry";
            /// <summary>
            /// Category
            /// </summary>
            public static readonly string Category = "Category";
            /// <summary>
            /// CreatedDate is not copied from MeasurementTax; only the before-add and before-update
            /// handler sets it.
            /// </summary>
            public static readonly string CreatedDate = "CreatedDate";
        }
        /// <summary>
        /// Display labels passed alongside each column name when the fields below are created.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Id
            /// </summary>
            public static readonly string Id = "Código";
            /// <summary>
            /// MeasurementId
            /// </summary>
            public static readonly string MeasurementId = "Medição";
            /// <summary>
            /// ContractTaxId
            /// </summary>
            public static readonly string ContractTaxId = "Linha do Contrato";
            /// <summary>
            /// WtCode
            /// </summary>
            public static readonly string WtCode = "Código do Imposto";
            /// <summary>
            /// WtName
            /// </summary>
            public static readonly string WtName = "Nome do Imposto";
            /// <summary>
            /// Rate
            /// </summary>
            public static readonly string Rate = "Taxa";
            /// <summary>
            /// EffecDate
            /// </summary>
            public static readonly string EffecDate = "Efetivo desde";
            /// <summary>
            /// PrctBsAmnt
            /// </summary>
            public static readonly string PrctBsAmnt = "% do Valor Base";
            /// <summary>
            /// TaxBase
            /// </summary>
            public static readonly string TaxBase = "Base de Cálculo";
            /// <summary>
            /// TaxSum
            /// </summary>
            public static readonly string TaxSum = "Total do Imposto";
            /// <summary>
            /// DocEntry
            /// </summary>
            public static readonly string DocEntry = "Provisão de Imposto";
            /// <summary>
            /// Category
            /// </summary>
            public static readonly string Category = "Categoria";
            public static readonly string CreatedDate = "Data de Criação";
        }

        /// <summary>
        /// Id is the only field built with the extra arguments 11, 0, true and true; the others
        /// pass a DbType or, for text columns, a number.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        readonly TableAdapterField m_ContractTaxId = new TableAdapterField(FieldsName.ContractTaxId, FieldsDescription.ContractTaxId, DbType.Int32);
        /// <summary>
        /// WtCode, WtName and Category receive 4, 50 and 1 in place of a DbType and are read back
        /// through GetString as text.
        /// </summary>
        readonly TableAdapterField m_WtCode = new TableAdapterField(FieldsName.WtCode, FieldsDescription.WtCode, 4);
        readonly TableAdapterField m_WtName = new TableAdapterField(FieldsName.WtName, FieldsDescription.WtName, 50);
        readonly TableAdapterField m_Rate = new TableAdapterField(FieldsName.Rate, FieldsDescription.Rate, DbType.Decimal);
        readonly TableAdapterField m_EffecDate = new TableAdapterField(FieldsName.EffecDate, FieldsDescription.EffecDate, DbType.DateTime);
        readonly TableAdapterField m_PrctBsAmnt = new TableAdapterField(FieldsName.PrctBsAmnt, FieldsDescription.PrctBsAmnt, DbType.Decimal);
        readonly TableAdapterField m_TaxBase = new TableAdapterField(FieldsName.TaxBase, FieldsDescription.TaxBase, DbType.Decimal);
        readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum, DbType.Decimal);
        readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        readonly TableAdapterField m_Category = new TableAdapterField(FieldsName.Category, FieldsDescription.Category, 1);
        readonly TableAdapterField m_CreatedDate = new TableAdapterField(FieldsName.CreatedDate, FieldsDescription.CreatedDate, DbType.DateTime);

        /// <summary>
        /// The same handler is attached to OnBeforeAdd and OnBeforeUpdate, so validation and the
        /// CreatedDate stamp run on every insert and every update.
        /// </summary>
        public MeasurementTaxProvision() : base(Definition.TableName, false)
        {
            OnBeforeAdd += MeasurementTaxProvision_OnBeforeAdd;
            OnBeforeUpdate += MeasurementTaxProvision_OnBeforeAdd;
        }

        /// <summary>
        /// Chaining to this() first attaches the event handlers before CopyBy takes the values of
        /// pMeasurementTaxProvision.
        /// </summary>
        public MeasurementTaxProvision(MeasurementTaxProvision pMeasurementTaxProvision) : this()
        {
            CopyBy(pMeasurementTaxProvision);
        }

        /// <summary>
        /// It is invoked by the 'OnBeforeAdd' event 
        /// </summary>
        /// <param name="sender">"new" object</param>
        /// <param name="e">TableAdapterEventArgs</param>
        void MeasurementTaxProvision_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // MeasurementId 0 fails before WtCode is checked, and either failure throws a plain
            // Exception that stops the save. Because the handler also runs on update, CreatedDate
            // is replaced with the current server date on each update too.
            if (MeasurementId == 0)
                throw new Exception("Medição é obrigatório no imposto.");

            if (String.IsNullOrEmpty(WtCode))
                throw new Exception("O Código do imposto é obrigatório.");

            this.CreatedDate = DataBaseAdapter.GetServerDate();
        }
        #region [ Properties ]
        /// <summary>
        /// Gets or sets Id
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Int32 Id
        {
            // Each getter converts the stored field value through the matching Get method, and
            // each setter writes the raw value back into the field.
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// Gets or sets MeasurementId
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Int32 MeasurementId
        {
            // MeasurementId keeps a public setter, and 0 here makes the next add or update throw.
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// Gets or sets ContractTaxId
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Int32 ContractTaxId
        {
            get { return m_ContractTaxId.GetInt32(); }
            // Private setter: within this class the value is assigned from the source tax in
            // FillByMeaurementTax. The same holds for WtCode, WtName, Rate, EffecDate and
            // PrctBsAmnt below.
            private set { m_ContractTaxId.Value = value; }
        }

        /// <summary>
        /// Gets or sets WtCode
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public String WtCode
        {
            get { return m_WtCode.GetString(); }
            // WtCode must be non-empty when the row is added or updated, or the before-add handler
            // throws.
            private set { m_WtCode.Value = value; }
        }

        /// <summary>
        /// Gets or sets WtName
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public String WtName
        {
            get { return m_WtName.GetString(); }
            private set { m_WtName.Value = value; }
        }

        /// <summary>
        /// Gets or sets Rate
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Decimal Rate
        {
            get { return m_Rate.GetDecimal(); }
            private set { m_Rate.Value = value; }
        }

        /// <summary>
        /// Gets or sets EffecDate
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public DateTime EffecDate
        {
            get { return m_EffecDate.GetDateTime(); }
            private set { m_EffecDate.Value = value; }
        }

        /// <summary>
        /// Gets or sets PrctBsAmnt
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Decimal PrctBsAmnt
        {
            get { return m_PrctBsAmnt.GetDecimal(); }
            private set { m_PrctBsAmnt.Value = value; }
        }

        /// <summary>
        /// Gets or sets TaxBase
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Decimal TaxBase
        {
            get { return m_TaxBase.GetDecimal(); }
            // TaxBase, TaxSum, DocEntry and Category keep public setters, so callers can change
            // them after a fill without going through the tax copy.
            set { m_TaxBase.Value = value; }
        }

        /// <summary>
        /// Gets or sets TaxSum
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        /// <summary>
        /// Gets or sets DocEntry
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public Int32 DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        /// <summary>
        /// Gets or sets Category
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public String Category
        {
            get { return m_Category.GetString(); }
            set { m_Category.Value = value; }
        }
        /// <summary>
        /// Overwritten with the server date by the before-add and before-update handler, so a value
        /// set here before saving does not persist.
        /// </summary>
        public DateTime CreatedDate
        {
            get { return m_CreatedDate.GetDateTime(); }
            set { m_CreatedDate.Value = value; }
        }
        #endregion

        /// <summary>
        /// Converts each MeasurementTax into a new provision in input order. An empty list gives an
        /// empty result, and a null list throws NullReferenceException at the foreach. The
        /// provisions are only built and filled here, not saved.
        /// </summary>
        public List<MeasurementTaxProvision> FillByMeasurementTaxes(IList<MeasurementTax> taxes, int measurementId)
        {
            var measurementTaxesProvisions = new List<MeasurementTaxProvision>();

            foreach (var tax in taxes)
            {
                // Each provision is created through DBContractOne.CreateObject and filled through
                // FillByMeaurementTax, which reaches the private setters that outside code cannot
                // use.
                var msrTaxProv = DBContractOne.CreateObject<MeasurementTaxProvision>();
                msrTaxProv.FillByMeaurementTax(tax);

                measurementTaxesProvisions.Add(msrTaxProv);
            }

            return measurementTaxesProvisions;
        }

        /// <summary>
        /// Copies eleven values from msrTax, including its MeasurementId and DocEntry, and leaves
        /// Id and CreatedDate untouched. A null msrTax throws NullReferenceException at the first
        /// read.
        /// </summary>
        public void FillByMeaurementTax(MeasurementTax msrTax)
        {
            // MeasurementId and WtCode come straight from the tax, so a tax with MeasurementId 0
            // or an empty WtCode yields a provision whose later save throws in the before-add
            // handler.
            MeasurementId = msrTax.MeasurementId;
            ContractTaxId = msrTax.ContractTaxId;
            WtCode = msrTax.WtCode;
            WtName = msrTax.WtName;
            Rate = msrTax.Rate;
            EffecDate = msrTax.EffecDate;
            PrctBsAmnt = msrTax.PrctBsAmnt;
            TaxBase = msrTax.TaxBase;
            TaxSum = msrTax.TaxSum;
            Category = msrTax.Category;
            DocEntry = msrTax.DocEntry;
        }
    }
}
