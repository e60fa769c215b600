/*
 * Describes one row of the measurement-by-period report as 21 typed columns: contract header data,
 * one contract line and one measurement. Each column's name and description strings live in
 * FieldsName and FieldsDescription. Both strings feed a readonly TableAdapterField whose DbType
 * decides which accessor its public property uses. Three Get methods build display text by joining
 * a code with an optional name. They read only through the properties and never write the stored
 * "Full" or "IdAndNumber" columns.
 */
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    /// <summary>
    /// Each column needs three matching pieces: an entry in FieldsName, an entry in
    /// FieldsDescription, and a field with a property. Adding or renaming a column means editing
    /// all three.
    /// </summary>
    public class MeasurementPeriodHeader : TableAdapter
    {
        /// <summary>
        /// Create has an empty body here, so this adapter does no work when it is called.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// These names are passed as the first constructor argument of each TableAdapterField. They
        /// are static readonly rather than const, so they are read at run time instead of being
        /// copied into callers.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// The name strings here match their member names letter for letter, including the
            /// underscore in MeasurementTX_CodCei.
            /// </summary>
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string ContractIdAndNumber = "ContractIdAndNumber";
            public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
            public static readonly string ContractDocTotal = "ContractDocTotal";
            public static readonly string ContractDocTotalBeforeMeasurement = "ContractDocTotalBeforeMeasurement";
            public static readonly string ContractDocTotalAfterMeasurement = "ContractDocTotalAfterMeasurement";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ContractLineItemCode = "ContractLineItemCode";
            public static readonly string ContractLineItemName = "ContractLineItemName";
            public static readonly string ContractLineItemFull = "ContractLineItemFull";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementCardCode = "MeasurementCardCode";
            public static readonly string MeasurementCardName = "MeasurementCardName";
            public static readonly string MeasurementFullName = "MeasurementFullName";
            public static readonly string MeasurementDateAdd = "MeasurementDateAdd";
            public static readonly string MeasurementStatusId = "MeasurementStatusId";
            public static readonly string MeasurementStatusDesc = "MeasurementStatusDesc";
            public static readonly string MeasurementRefDateInitial = "MeasurementRefDateInitial";
            public static readonly string MeasurementRefDateFinal = "MeasurementRefDateFinal";
            public static readonly string MeasurementTX_CodCei = "MeasurementTX_CodCei";
        }

        /// <summary>
        /// These strings are passed as the second constructor argument. They are currently
        /// identical to FieldsName, so changing a name does not change its description unless both
        /// are edited.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string ContractIdAndNumber = "ContractIdAndNumber";
            public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
            public static readonly string ContractDocTotal = "ContractDocTotal";
            public static readonly string ContractDocTotalBeforeMeasurement = "ContractDocTotalBeforeMeasurement";
            public static readonly string ContractDocTotalAfterMeasurement = "ContractDocTotalAfterMeasurement";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ContractLineItemCode = "ContractLineItemCode";
            public static readonly string ContractLineItemName = "ContractLineItemName";
            public static readonly string ContractLineItemFull = "ContractLineItemFull";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementCardCode = "MeasurementCardCode";
            public static readonly string MeasurementCardName = "MeasurementCardName";
            public static readonly string MeasurementFullName = "MeasurementFullName";
            public static readonly string MeasurementDateAdd = "MeasurementDateAdd";
            public static readonly string MeasurementStatusId = "MeasurementStatusId";
            public static readonly string MeasurementStatusDesc = "MeasurementStatusDesc";
            public static readonly string MeasurementRefDateInitial = "MeasurementRefDateInitial";
            public static readonly string MeasurementRefDateFinal = "MeasurementRefDateFinal";
            public static readonly string MeasurementTX_CodCei = "MeasurementTX_CodCei";
        }

        /// <summary>
        /// Ids are declared Int32, money totals Decimal, dates DateTime and all text String. The
        /// property for each field uses the accessor of the same type.
        /// </summary>
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_AlternateNumber = new TableAdapterField(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, DbType.String);
        private readonly TableAdapterField m_ContractIdAndNumber = new TableAdapterField(FieldsName.ContractIdAndNumber, FieldsDescription.ContractIdAndNumber, DbType.String);
        private readonly TableAdapterField m_ObjectOfTheContract = new TableAdapterField(FieldsName.ObjectOfTheContract, FieldsDescription.ObjectOfTheContract, DbType.String);
        /// <summary>
        /// The three contract totals (overall, before and after measurement) are separate Decimal
        /// columns. Nothing in this class computes one from another.
        /// </summary>
        private readonly TableAdapterField m_ContractDocTotal = new TableAdapterField(FieldsName.ContractDocTotal, FieldsDescription.ContractDocTotal, DbType.Decimal);
        private readonly TableAdapterField m_ContractDocTotalBeforeMeasurement = new TableAdapterField(FieldsName.ContractDocTotalBeforeMeasurement, FieldsDescription.ContractDocTotalBeforeMeasurement, DbType.Decimal);
        private readonly TableAdapterField m_ContractDocTotalAfterMeasurement = new TableAdapterField(FieldsName.ContractDocTotalAfterMeasurement, FieldsDescription.ContractDocTotalAfterMeasurement, DbType.Decimal);
        /// <summary>
        /// The contract line columns sit between the contract columns and the measurement columns
        /// in the same flat row. A single instance therefore carries one contract together with one
        /// of its lines and one measurement.
        /// </summary>
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineItemCode = new TableAdapterField(FieldsName.ContractLineItemCode, FieldsDescription.ContractLineItemCode, DbType.String);
        private readonly TableAdapterField m_ContractLineItemName = new TableAdapterField(FieldsName.ContractLineItemName, FieldsDescription.ContractLineItemName, DbType.String);
        /// <summary>
        /// ContractLineItemFull is stored independently of GetContractLineItemFull. Setting the
        /// code or name does not refresh it.
        /// </summary>
        private readonly TableAdapterField m_ContractLineItemFull = new TableAdapterField(FieldsName.ContractLineItemFull, FieldsDescription.ContractLineItemFull, DbType.String);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementCardCode = new TableAdapterField(FieldsName.MeasurementCardCode, FieldsDescription.MeasurementCardCode, DbType.String);
        private readonly TableAdapterField m_MeasurementCardName = new TableAdapterField(FieldsName.MeasurementCardName, FieldsDescription.MeasurementCardName, DbType.String);
        /// <summary>
        /// MeasurementFullName is likewise stored as its own column. GetMeasurementFullName
        /// computes the same kind of text without assigning it here.
        /// </summary>
        private readonly TableAdapterField m_MeasurementFullName = new TableAdapterField(FieldsName.MeasurementFullName, FieldsDescription.MeasurementFullName, DbType.String);
        /// <summary>
        /// The three measurement dates are DateTime columns read back with GetDateTime. The
        /// reference dates come as a separate initial and final pair.
        /// </summary>
        private readonly TableAdapterField m_MeasurementDateAdd = new TableAdapterField(FieldsName.MeasurementDateAdd, FieldsDescription.MeasurementDateAdd, DbType.DateTime);
        /// <summary>
        /// MeasurementStatusId and MeasurementStatusDesc are independent columns. Nothing here
        /// derives the description from the id.
        /// </summary>
        private readonly TableAdapterField m_MeasurementStatusId = new TableAdapterField(FieldsName.MeasurementStatusId, FieldsDescription.MeasurementStatusId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementStatusDesc = new TableAdapterField(FieldsName.MeasurementStatusDesc, FieldsDescription.MeasurementStatusDesc, DbType.String);
        private readonly TableAdapterField m_MeasurementRefDateInitial = new TableAdapterField(FieldsName.MeasurementRefDateInitial, FieldsDescription.MeasurementRefDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_MeasurementRefDateFinal = new TableAdapterField(FieldsName.MeasurementRefDateFinal, FieldsDescription.MeasurementRefDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_MeasurementTX_CodCei = new TableAdapterField(FieldsName.MeasurementTX_CodCei, FieldsDescription.MeasurementTX_CodCei, DbType.String);

        /// <summary>
        /// Each getter reads through the field's typed accessor, and each setter assigns the
        /// field's Value. The property type must stay in step with the DbType above.
        /// </summary>
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public string AlternateNumber { get => m_AlternateNumber.GetString(); set => m_AlternateNumber.Value = value; }
        /// <summary>
        /// This property only returns what was last set or loaded. GetContractIdAndNumber is the
        /// method that actually combines the id and the alternate number.
        /// </summary>
        public string ContractIdAndNumber { get => m_ContractIdAndNumber.GetString(); set => m_ContractIdAndNumber.Value = value; }
        public string ObjectOfTheContract { get => m_ObjectOfTheContract.GetString(); set => m_ObjectOfTheContract.Value = value; }
        public decimal ContractDocTotal { get => m_ContractDocTotal.GetDecimal(); set => m_ContractDocTotal.Value = value; }
        public decimal ContractDocTotalBeforeMeasurement { get => m_ContractDocTotalBeforeMeasurement.GetDecimal(); set => m_ContractDocTotalBeforeMeasurement.Value = value; }
        public decimal ContractDocTotalAfterMeasurement { get => m_ContractDocTotalAfterMeasurement.GetDecimal(); set => m_ContractDocTotalAfterMeasurement.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public string ContractLineItemCode { get => m_ContractLineItemCode.GetString(); set => m_ContractLineItemCode.Value = value; }
        public string ContractLineItemName { get => m_ContractLineItemName.GetString(); set => m_ContractLineItemName.Value = value; }
        public string ContractLineItemFull { get => m_ContractLineItemFull.GetString(); set => m_ContractLineItemFull.Value = value; }
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }
        public string MeasurementCardCode { get => m_MeasurementCardCode.GetString(); set => m_MeasurementCardCode.Value = value; }
        public string MeasurementCardName { get => m_MeasurementCardName.GetString(); set => m_MeasurementCardName.Value = value; }
        public string MeasurementFullName { get => m_MeasurementFullName.GetString(); set => m_MeasurementFullName.Value = value; }
        /// <summary>
        /// MeasurementDateAdd and the two reference dates use DateTime properties to match their
        /// DbType.DateTime fields.
        /// </summary>
        public DateTime MeasurementDateAdd { get => m_MeasurementDateAdd.GetDateTime(); set => m_MeasurementDateAdd.Value = value; }
        public int MeasurementStatusId { get => m_MeasurementStatusId.GetInt32(); set => m_MeasurementStatusId.Value = value; }
        public string MeasurementStatusDesc { get => m_MeasurementStatusDesc.GetString(); set => m_MeasurementStatusDesc.Value = value; }
        public DateTime MeasurementRefDateInitial { get => m_MeasurementRefDateInitial.GetDateTime(); set => m_MeasurementRefDateInitial.Value = value; }
        public DateTime MeasurementRefDateFinal { get => m_MeasurementRefDateFinal.GetDateTime(); set => m_MeasurementRefDateFinal.Value = value; }
        /// <summary>
        /// The last column keeps the odd name MeasurementTX_CodCei in its property, field and both
        /// string structs.
        /// </summary>
        public string MeasurementTX_CodCei { get => m_MeasurementTX_CodCei.GetString(); set => m_MeasurementTX_CodCei.Value = value; }

        /// <summary>
        /// Uses the ContractId and AlternateNumber properties. The dash and the number are added
        /// only when AlternateNumber has text. For example, id 12 with number "A7" gives "12-A7",
        /// and id 12 with null or "" gives "12".
        /// </summary>
        public string GetContractIdAndNumber()
        {
            // ContractId is an int, so the fallback branch always yields a numeric string.
            return string.IsNullOrEmpty(AlternateNumber) ? ContractId.ToString() : $"{ContractId}-{AlternateNumber}";
        }

        /// <summary>
        /// Joins the contract line item code and name the same way. Code "P01" with name "Bolt"
        /// gives "P01-Bolt", and with an empty name it gives "P01".
        /// </summary>
        public string GetContractLineItemFull()
        {
            // The fallback calls ToString on the code string, so that branch returns the code
            // itself.
            return string.IsNullOrEmpty(ContractLineItemName) ? ContractLineItemCode.ToString() : $"{ContractLineItemCode}-{ContractLineItemName}";
        }

        /// <summary>
        /// Joins MeasurementCardCode and MeasurementCardName with a dash when the name has text,
        /// otherwise returns the code alone. Code "C9" with name "Acme" gives "C9-Acme".
        /// </summary>
        public string GetMeasurementFullName()
        {
            // Like the other two helpers, this returns a fresh string and leaves the stored
            // MeasurementFullName column untouched.
            return string.IsNullOrEmpty(MeasurementCardName) ? MeasurementCardCode.ToString() : $"{MeasurementCardCode}-{MeasurementCardName}";
        }
    }
}
