/*
 * Holds one flattened detail row that joins undertaking, product, owner, order and invoice data
 * for a condominium measurement, stored as a TableAdapter. Each public property reads and writes
 * its own private TableAdapterField, so the values live in those field objects rather than in
 * plain backing variables. Every field is built from a column name in FieldsName, a label in
 * FieldsDescription and a type or size argument, so the three places must be kept in step. The
 * three status columns each have an enum-typed twin property that casts over the same stored
 * integer and owns no field.
 */
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.DI.B1;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails
{
    /// <summary>
    /// Every scalar property here is backed by exactly one private TableAdapterField, and the three
    /// ...StatusEnum properties reuse the int status property instead. Adding a column therefore
    /// takes a new field, a property, and matching entries in both FieldsName and
    /// FieldsDescription.
    /// </summary>
    public class CondominiumMeasurementUndertakingDetail : TableAdapter
    {
        public override void Create()
        {

        }

        #region Fields

        /// <summary>
        /// Instance field initializers run before the base TableAdapter constructor in C#, so each
        /// field object exists before any base-class code runs. The readonly modifier keeps the
        /// field object itself fixed for the life of the row, and only its Value is reassigned.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementUndertakingId = new TableAdapterField(FieldsName.CondominiumMeasurementUndertakingId, FieldsDescription.CondominiumMeasurementUndertakingId, DbType.Int32);
        public int CondominiumMeasurementUndertakingId
        {
            get
            {
                // GetInt32 on the field produces the typed result. What comes back when no value
                // has been stored is decided by TableAdapterField and not by this property.
                return m_CondominiumMeasurementUndertakingId.GetInt32();
            }
            set
            {
                // The setter writes straight into the field's Value with no check, so zero or
                // negative ids are stored exactly as given.
                m_CondominiumMeasurementUndertakingId.Value = value;
            }
        }

        /// <summary>
        /// Same pattern as the identifier above: an Int32 column keyed by FieldsName.UndertakingId,
        /// but its label goes through i18n() instead of repeating the column name.
        /// </summary>
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        public int UndertakingId
        {
            get
            {
                return m_UndertakingId.GetInt32();
            }
            set
            {
                m_UndertakingId.Value = value;
            }
        }

        /// <summary>
        /// The third argument is an int (20), not a DbType, so a different TableAdapterField
        /// constructor overload is chosen. The string columns built this way pass 20 for codes and
        /// either 100 or 200 for names.
        /// </summary>
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        public string UndertakingCode
        {
            get
            {
                return m_UndertakingCode.GetString();
            }
            set
            {
                // No trimming, null check or length check happens here. A string longer than 20
                // characters reaches the field unchanged, and whatever limit applies is enforced
                // inside TableAdapterField, if anywhere.
                m_UndertakingCode.Value = value;
            }
        }

        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        public string UndertakingName
        {
            get
            {
                return m_UndertakingName.GetString();
            }
            set
            {
                m_UndertakingName.Value = value;
            }
        }

        /// <summary>
        /// This decimal column passes two extra numbers, 18 and 6, after DbType.Decimal, which
        /// selects a longer constructor overload than the one that takes a DbType alone.
        /// </summary>
        private readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, DbType.Decimal, 18, 6);
        public decimal DistributionPrct
        {
            get
            {
                // The decimal is handed back as stored. A value set to 12.5 is returned as 12.5,
                // because no property in this class rounds it or scales it between percent and
                // fraction.
                return m_DistributionPrct.GetDecimal();
            }
            set
            {
                m_DistributionPrct.Value = value;
            }
        }

        /// <summary>
        /// This column uses the same 18, 6 overload as DistributionPrct. The two amounts are stored
        /// independently, and nothing here keeps DistributionValue consistent with
        /// DistributionPrct.
        /// </summary>
        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, DbType.Decimal, 18, 6);
        public decimal DistributionValue
        {
            get
            {
                return m_DistributionValue.GetDecimal();
            }
            set
            {
                m_DistributionValue.Value = value;
            }
        }

        /// <summary>
        /// Starts the product group. Its description entry is a plain string equal to the column
        /// name, and unlike most other labels it is not passed through i18n().
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementProductId = new TableAdapterField(FieldsName.CondominiumMeasurementProductId, FieldsDescription.CondominiumMeasurementProductId, DbType.Int32);
        public int CondominiumMeasurementProductId
        {
            get
            {
                return m_CondominiumMeasurementProductId.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementProductId.Value = value;
            }
        }

        /// <summary>
        /// The product id is stored separately from CondominiumMeasurementProductId above. The two
        /// are distinct columns, and nothing in this class links or compares them.
        /// </summary>
        private readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        public int ProductId
        {
            get
            {
                return m_ProductId.GetInt32();
            }
            set
            {
                m_ProductId.Value = value;
            }
        }

        /// <summary>
        /// The code uses the 20-length overload and the name uses the 100-length overload, the same
        /// as the undertaking code and name.
        /// </summary>
        private readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        public string ProductCode
        {
            get
            {
                return m_ProductCode.GetString();
            }
            set
            {
                m_ProductCode.Value = value;
            }
        }

        /// <summary>
        /// Like every string property here, the getter goes through GetString and the setter
        /// assigns Value directly.
        /// </summary>
        private readonly TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName, 100);
        public string ProductName
        {
            get
            {
                return m_ProductName.GetString();
            }
            set
            {
                m_ProductName.Value = value;
            }
        }

        /// <summary>
        /// CommonCharges, CondominiumFee and CalculationIndex are three independent 18, 6 decimal
        /// columns. No property in this class computes one of them from the others.
        /// </summary>
        private readonly TableAdapterField m_CommonCharges = new TableAdapterField(FieldsName.CommonCharges, FieldsDescription.CommonCharges, DbType.Decimal, 18, 6);
        public decimal CommonCharges
        {
            get
            {
                return m_CommonCharges.GetDecimal();
            }
            set
            {
                m_CommonCharges.Value = value;
            }
        }

        /// <summary>
        /// A stored fee is returned exactly as written. For example, setting 350.25 and then
        /// reading gives back 350.25, with no recalculation from CommonCharges or CalculationIndex.
        /// </summary>
        private readonly TableAdapterField m_CondominiumFee = new TableAdapterField(FieldsName.CondominiumFee, FieldsDescription.CondominiumFee, DbType.Decimal, 18, 6);
        public decimal CondominiumFee
        {
            get
            {
                return m_CondominiumFee.GetDecimal();
            }
            set
            {
                m_CondominiumFee.Value = value;
            }
        }

        /// <summary>
        /// The index is only stored and returned here. Any arithmetic that applies it to other
        /// amounts happens outside this class.
        /// </summary>
        private readonly TableAdapterField m_CalculationIndex = new TableAdapterField(FieldsName.CalculationIndex, FieldsDescription.CalculationIndex, DbType.Decimal, 18, 6);
        public decimal CalculationIndex
        {
            get
            {
                return m_CalculationIndex.GetDecimal();
            }
            set
            {
                m_CalculationIndex.Value = value;
            }
        }

        /// <summary>
        /// Unlike the decimals above, this one calls the overload with only DbType.Decimal and
        /// passes no 18, 6 arguments.
        /// </summary>
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue, DbType.Decimal);
        public decimal TransferValue
        {
            get
            {
                return m_TransferValue.GetDecimal();
            }
            set
            {
                m_TransferValue.Value = value;
            }
        }

        /// <summary>
        /// The product type is kept as both a numeric id and the text in ProductTypeDesc. The two
        /// are set separately, and nothing here keeps them in agreement.
        /// </summary>
        private readonly TableAdapterField m_ProductTypeId = new TableAdapterField(FieldsName.ProductTypeId, FieldsDescription.ProductTypeId, DbType.Int32);
        public int ProductTypeId
        {
            get
            {
                return m_ProductTypeId.GetInt32();
            }
            set
            {
                m_ProductTypeId.Value = value;
            }
        }

        /// <summary>
        /// This string column passes DbType.String instead of a length, so it uses the DbType
        /// overload rather than the int-size overload that the other string columns use.
        /// </summary>
        private readonly TableAdapterField m_ProductTypeDesc = new TableAdapterField(FieldsName.ProductTypeDesc, FieldsDescription.ProductTypeDesc, DbType.String);
        public string ProductTypeDesc
        {
            get
            {
                return m_ProductTypeDesc.GetString();
            }
            set
            {
                m_ProductTypeDesc.Value = value;
            }
        }

        /// <summary>
        /// Starts the owner group. As with the other CondominiumMeasurement...Id fields, its
        /// description is the raw column name and is not passed through i18n().
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOwnerId = new TableAdapterField(FieldsName.CondominiumMeasurementOwnerId, FieldsDescription.CondominiumMeasurementOwnerId, DbType.Int32);
        public int CondominiumMeasurementOwnerId
        {
            get
            {
                return m_CondominiumMeasurementOwnerId.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementOwnerId.Value = value;
            }
        }

        /// <summary>
        /// OwnerId is a separate column from CondominiumMeasurementOwnerId above, and both are
        /// plain Int32 fields with no relation enforced between them.
        /// </summary>
        private readonly TableAdapterField m_OwnerId = new TableAdapterField(FieldsName.OwnerId, FieldsDescription.OwnerId, DbType.Int32);
        public int OwnerId
        {
            get
            {
                return m_OwnerId.GetInt32();
            }
            set
            {
                m_OwnerId.Value = value;
            }
        }

        /// <summary>
        /// The owner code and name use the 20 and 200 length overloads. These are the same sizes as
        /// the order and invoice partner code and name further down.
        /// </summary>
        private readonly TableAdapterField m_OwnerCardCode = new TableAdapterField(FieldsName.OwnerCardCode, FieldsDescription.OwnerCardCode, 20);
        public string OwnerCardCode
        {
            get
            {
                return m_OwnerCardCode.GetString();
            }
            set
            {
                m_OwnerCardCode.Value = value;
            }
        }

        private readonly TableAdapterField m_OwnerCardName = new TableAdapterField(FieldsName.OwnerCardName, FieldsDescription.OwnerCardName, 200);
        public string OwnerCardName
        {
            get
            {
                return m_OwnerCardName.GetString();
            }
            set
            {
                m_OwnerCardName.Value = value;
            }
        }

        /// <summary>
        /// This uses the DbType-only decimal overload. There is no range check, so a value of 150
        /// or of -5 is stored and returned unchanged.
        /// </summary>
        private readonly TableAdapterField m_PercentageParticipation = new TableAdapterField(FieldsName.PercentageParticipation, FieldsDescription.PercentageParticipation, DbType.Decimal);
        public decimal PercentageParticipation
        {
            get
            {
                return m_PercentageParticipation.GetDecimal();
            }
            set
            {
                m_PercentageParticipation.Value = value;
            }
        }

        /// <summary>
        /// Unlike the order and invoice DocTotal columns, the owner total passes the 18, 6
        /// arguments.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOwnerDocTotal = new TableAdapterField(FieldsName.CondominiumMeasurementOwnerDocTotal, FieldsDescription.CondominiumMeasurementOwnerDocTotal, DbType.Decimal, 18, 6);
        public decimal CondominiumMeasurementOwnerDocTotal
        {
            get
            {
                return m_CondominiumMeasurementOwnerDocTotal.GetDecimal();
            }
            set
            {
                m_CondominiumMeasurementOwnerDocTotal.Value = value;
            }
        }

        /// <summary>
        /// The raw integer behind the owner status. It is the single storage for both this property
        /// and CondominiumMeasurementOwnerStatusEnum.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOwnerStatus = new TableAdapterField(FieldsName.CondominiumMeasurementOwnerStatus, FieldsDescription.CondominiumMeasurementOwnerStatus, DbType.Int32);
        public int CondominiumMeasurementOwnerStatus
        {
            get
            {
                return m_CondominiumMeasurementOwnerStatus.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementOwnerStatus.Value = value;
            }
        }

        /// <summary>
        /// Has no TableAdapterField of its own. It is a typed view over
        /// CondominiumMeasurementOwnerStatus, and FieldsName has no separate entry for it.
        /// </summary>
        public CondominiumMeasurementOwnerStatusEnum CondominiumMeasurementOwnerStatusEnum
        {
            get
            {
                // An explicit C# enum cast never fails. If the int property holds 99 and no member
                // of CondominiumMeasurementOwnerStatusEnum has that value, the getter still
                // returns (CondominiumMeasurementOwnerStatusEnum)99.
                return (CondominiumMeasurementOwnerStatusEnum)this.CondominiumMeasurementOwnerStatus;
            }
            set
            {
                // The setter writes through the int property rather than touching the field
                // directly. Setting an enum member whose underlying value is 2 therefore stores 2,
                // and CondominiumMeasurementOwnerStatus then reads back 2.
                this.CondominiumMeasurementOwnerStatus = (int)value;
            }
        }

        /// <summary>
        /// Starts the order group. The ids, partner code and name, date, entry, status and total
        /// here line up one for one with the invoice group below.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderId = new TableAdapterField(FieldsName.CondominiumMeasurementOrderId, FieldsDescription.CondominiumMeasurementOrderId, DbType.Int32);
        public int CondominiumMeasurementOrderId
        {
            get
            {
                return m_CondominiumMeasurementOrderId.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementOrderId.Value = value;
            }
        }

        private readonly TableAdapterField m_CondominiumMeasurementOrderCardCode = new TableAdapterField(FieldsName.CondominiumMeasurementOrderCardCode, FieldsDescription.CondominiumMeasurementOrderCardCode, 20);
        public string CondominiumMeasurementOrderCardCode
        {
            get
            {
                return m_CondominiumMeasurementOrderCardCode.GetString();
            }
            set
            {
                m_CondominiumMeasurementOrderCardCode.Value = value;
            }
        }

        private readonly TableAdapterField m_CondominiumMeasurementOrderCardName = new TableAdapterField(FieldsName.CondominiumMeasurementOrderCardName, FieldsDescription.CondominiumMeasurementOrderCardName, 200);
        public string CondominiumMeasurementOrderCardName
        {
            get
            {
                return m_CondominiumMeasurementOrderCardName.GetString();
            }
            set
            {
                m_CondominiumMeasurementOrderCardName.Value = value;
            }
        }

        /// <summary>
        /// The DateTime column reads through GetDateTime. What comes back when no date has been
        /// stored is up to TableAdapterField.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderDateAdd = new TableAdapterField(FieldsName.CondominiumMeasurementOrderDateAdd, FieldsDescription.CondominiumMeasurementOrderDateAdd, DbType.DateTime);
        public DateTime CondominiumMeasurementOrderDateAdd
        {
            get
            {
                return m_CondominiumMeasurementOrderDateAdd.GetDateTime();
            }
            set
            {
                m_CondominiumMeasurementOrderDateAdd.Value = value;
            }
        }

        /// <summary>
        /// DocEntry is kept as its own Int32 column, separate from CondominiumMeasurementOrderId.
        /// Nothing in this class ties the two values together.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocEntry = new TableAdapterField(FieldsName.CondominiumMeasurementOrderDocEntry, FieldsDescription.CondominiumMeasurementOrderDocEntry, DbType.Int32);
        public int CondominiumMeasurementOrderDocEntry
        {
            get
            {
                return m_CondominiumMeasurementOrderDocEntry.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementOrderDocEntry.Value = value;
            }
        }

        /// <summary>
        /// The raw integer behind the order document status. It is also the storage used by
        /// CondominiumMeasurementOrderDocStatusEnum.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocStatus = new TableAdapterField(FieldsName.CondominiumMeasurementOrderDocStatus, FieldsDescription.CondominiumMeasurementOrderDocStatus, DbType.Int32);
        public int CondominiumMeasurementOrderDocStatus
        {
            get
            {
                return m_CondominiumMeasurementOrderDocStatus.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementOrderDocStatus.Value = value;
            }
        }

        /// <summary>
        /// Uses CondominiumMeasurementDocStatusEnum, the same enum type as the invoice status. The
        /// owner status uses a different enum type.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum CondominiumMeasurementOrderDocStatusEnum
        {
            get
            {
                // As with the owner status, the cast accepts any stored integer, whether or not it
                // matches a defined member.
                return (CondominiumMeasurementDocStatusEnum)this.CondominiumMeasurementOrderDocStatus;
            }
            set
            {
                // Goes through the int property, so the enum view and the int view of the order
                // status always read the same stored value.
                this.CondominiumMeasurementOrderDocStatus = (int)value;
            }
        }

        /// <summary>
        /// Uses the DbType-only decimal overload with no 18, 6 arguments, unlike the owner total.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementOrderDocTotal = new TableAdapterField(FieldsName.CondominiumMeasurementOrderDocTotal, FieldsDescription.CondominiumMeasurementOrderDocTotal, DbType.Decimal);
        public decimal CondominiumMeasurementOrderDocTotal
        {
            get
            {
                return m_CondominiumMeasurementOrderDocTotal.GetDecimal();
            }
            set
            {
                m_CondominiumMeasurementOrderDocTotal.Value = value;
            }
        }

        /// <summary>
        /// Starts the invoice group, which repeats the order group field for field with its own
        /// column names.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceId = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceId, FieldsDescription.CondominiumMeasurementInvoiceId, DbType.Int32);
        public int CondominiumMeasurementInvoiceId
        {
            get
            {
                return m_CondominiumMeasurementInvoiceId.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementInvoiceId.Value = value;
            }
        }

        /// <summary>
        /// Its description resolves from the same source text as the order partner code. Two
        /// columns can therefore carry identical labels, so FieldsName, not FieldsDescription, is
        /// what tells them apart.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardCode = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceCardCode, FieldsDescription.CondominiumMeasurementInvoiceCardCode, 20);
        public string CondominiumMeasurementInvoiceCardCode
        {
            get
            {
                return m_CondominiumMeasurementInvoiceCardCode.GetString();
            }
            set
            {
                m_CondominiumMeasurementInvoiceCardCode.Value = value;
            }
        }

        private readonly TableAdapterField m_CondominiumMeasurementInvoiceCardName = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceCardName, FieldsDescription.CondominiumMeasurementInvoiceCardName, 200);
        public string CondominiumMeasurementInvoiceCardName
        {
            get
            {
                return m_CondominiumMeasurementInvoiceCardName.GetString();
            }
            set
            {
                m_CondominiumMeasurementInvoiceCardName.Value = value;
            }
        }

        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDateAdd = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceDateAdd, FieldsDescription.CondominiumMeasurementInvoiceDateAdd, DbType.DateTime);
        public DateTime CondominiumMeasurementInvoiceDateAdd
        {
            get
            {
                return m_CondominiumMeasurementInvoiceDateAdd.GetDateTime();
            }
            set
            {
                m_CondominiumMeasurementInvoiceDateAdd.Value = value;
            }
        }

        /// <summary>
        /// The invoice entry number is a separate Int32 column from
        /// CondominiumMeasurementInvoiceId, and no link between the two is enforced here.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocEntry = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceDocEntry, FieldsDescription.CondominiumMeasurementInvoiceDocEntry, DbType.Int32);
        public int CondominiumMeasurementInvoiceDocEntry
        {
            get
            {
                return m_CondominiumMeasurementInvoiceDocEntry.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementInvoiceDocEntry.Value = value;
            }
        }

        /// <summary>
        /// The raw integer behind the invoice status. It is shared with the
        /// CondominiumMeasurementInvoiceDocStatusEnum view below.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocStatus = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceDocStatus, FieldsDescription.CondominiumMeasurementInvoiceDocStatus, DbType.Int32);
        public int CondominiumMeasurementInvoiceDocStatus
        {
            get
            {
                return m_CondominiumMeasurementInvoiceDocStatus.GetInt32();
            }
            set
            {
                m_CondominiumMeasurementInvoiceDocStatus.Value = value;
            }
        }

        /// <summary>
        /// A typed view that casts to and from the stored int, exactly like the order status enum
        /// property.
        /// </summary>
        public CondominiumMeasurementDocStatusEnum CondominiumMeasurementInvoiceDocStatusEnum
        {
            get
            {
                // Any integer in the stored status is returned as a
                // CondominiumMeasurementDocStatusEnum value, including values that are not defined
                // members.
                return (CondominiumMeasurementDocStatusEnum)this.CondominiumMeasurementInvoiceDocStatus;
            }
            set
            {
                this.CondominiumMeasurementInvoiceDocStatus = (int)value;
            }
        }

        /// <summary>
        /// Closes the field list with the DbType-only decimal overload, matching the order total.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementInvoiceDocTotal = new TableAdapterField(FieldsName.CondominiumMeasurementInvoiceDocTotal, FieldsDescription.CondominiumMeasurementInvoiceDocTotal, DbType.Decimal);
        public decimal CondominiumMeasurementInvoiceDocTotal
        {
            get
            {
                return m_CondominiumMeasurementInvoiceDocTotal.GetDecimal();
            }
            set
            {
                m_CondominiumMeasurementInvoiceDocTotal.Value = value;
            }
        }


        #endregion

        #region Props

        /// <summary>
        /// Static readonly strings rather than const, so these names cannot appear in attribute
        /// arguments or switch case labels. Each value equals the property name it keys, so
        /// renaming a property does not rename its column, and the two can drift apart.
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Every field initializer above reads these entries. A typo here changes the column
            /// name the field is created with, while the C# property keeps its old name.
            /// </summary>
            public static readonly string CondominiumMeasurementUndertakingId = "CondominiumMeasurementUndertakingId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";
            public static readonly string CondominiumMeasurementProductId = "CondominiumMeasurementProductId";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string CommonCharges = "CommonCharges";
            public static readonly string CondominiumFee = "CondominiumFee";
            public static readonly string CalculationIndex = "CalculationIndex";
            public static readonly string TransferValue = "TransferValue";
            public static readonly string ProductTypeId = "ProductTypeId";
            public static readonly string ProductTypeDesc = "ProductTypeDesc";
            public static readonly string CondominiumMeasurementOwnerId = "CondominiumMeasurementOwnerId";
            public static readonly string OwnerId = "OwnerId";
            public static readonly string OwnerCardCode = "OwnerCardCode";
            public static readonly string OwnerCardName = "OwnerCardName";
            public static readonly string PercentageParticipation = "PercentageParticipation";
            public static readonly string CondominiumMeasurementOwnerDocTotal = "CondominiumMeasurementOwnerDocTotal";
            public static readonly string CondominiumMeasurementOwnerStatus = "CondominiumMeasurementOwnerStatus";
            public static readonly string CondominiumMeasurementOrderId = "CondominiumMeasurementOrderId";
            public static readonly string CondominiumMeasurementOrderCardCode = "CondominiumMeasurementOrderCardCode";
            public static readonly string CondominiumMeasurementOrderCardName = "CondominiumMeasurementOrderCardName";
            public static readonly string CondominiumMeasurementOrderDateAdd = "CondominiumMeasurementOrderDateAdd";
            public static readonly string CondominiumMeasurementOrderDocEntry = "CondominiumMeasurementOrderDocEntry";
            public static readonly string CondominiumMeasurementOrderDocStatus = "CondominiumMeasurementOrderDocStatus";
            public static readonly string CondominiumMeasurementOrderDocTotal = "CondominiumMeasurementOrderDocTotal";
            public static readonly string CondominiumMeasurementInvoiceId = "CondominiumMeasurementInvoiceId";
            public static readonly string CondominiumMeasurementInvoiceCardCode = "CondominiumMeasurementInvoiceCardCode";
            public static readonly string CondominiumMeasurementInvoiceCardName = "CondominiumMeasurementInvoiceCardName";
            public static readonly string CondominiumMeasurementInvoiceDateAdd = "CondominiumMeasurementInvoiceDateAdd";
            public static readonly string CondominiumMeasurementInvoiceDocEntry = "CondominiumMeasurementInvoiceDocEntry";
            public static readonly string CondominiumMeasurementInvoiceDocStatus = "CondominiumMeasurementInvoiceDocStatus";
            public static readonly string CondominiumMeasurementInvoiceDocTotal = "CondominiumMeasurementInvoiceDocTotal";
        }

        /// <summary>
        /// Each entry is evaluated once, when the struct's static fields are initialized. Calling
        /// i18n() at that moment fixes the returned label for every later read of the field.
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// This is one of three descriptions that are the bare column name with no i18n() call.
            /// The other two are CondominiumMeasurementProductId and CondominiumMeasurementOwnerId.
            /// </summary>
            public static readonly string CondominiumMeasurementUndertakingId = "CondominiumMeasurementUndertakingId";
            /// <summary>
            /// The i18n() extension comes from ContractOne.Common.Localizations. Its result, not
            /// the literal text, is what gets stored in this static field.
            /// </summary>
            public static readonly string UndertakingId = "Emp. Cód. Interno".i18n();
            public static readonly string UndertakingCode = "Cód. Empreendimento".i18n();
            public static readonly string UndertakingName = "Nome Empreendimento".i18n();
            public static readonly string DistributionPrct = "% Para Distribuição".i18n();
            public static readonly string DistributionValue = "Valor Para Distribuição".i18n();
            public static readonly string CondominiumMeasurementProductId = "CondominiumMeasurementProductId";
            public static readonly string ProductId = "Produto Id".i18n();
            public static readonly string ProductCode = "Código Produto".i18n();
            public static readonly string ProductName = "Nome Produto".i18n();
            public static readonly string CommonCharges = "Encargos Comuns".i18n();
            public static readonly string CondominiumFee = "Taxa de Condomínio".i18n();
            public static readonly string CalculationIndex = "Índice de Cálculo".i18n();
            public static readonly string TransferValue = "Valor Repasse".i18n();
            public static readonly string ProductTypeId = "Cód. Tipo de Prod.".i18n();
            public static readonly string ProductTypeDesc = "Tipo de Produto".i18n();
            public static readonly string CondominiumMeasurementOwnerId = "CondominiumMeasurementOwnerId";
            public static readonly string OwnerId = "Prop. Id".i18n();
            public static readonly string OwnerCardCode = "Código do proprietário".i18n();
            public static readonly string OwnerCardName = "Nome Proprietário".i18n();
            public static readonly string PercentageParticipation = "% Participação".i18n();
            public static readonly string CondominiumMeasurementOwnerDocTotal = "Total a Distribuir".i18n();
            public static readonly string CondominiumMeasurementOwnerStatus = "Status".i18n();
            public static readonly string CondominiumMeasurementOrderId = "Cód. Med. Pedido".i18n();
            /// <summary>
            /// Uses the same source text as CondominiumMeasurementInvoiceCardCode, so the order and
            /// invoice partner-code columns end up with the same label.
            /// </summary>
            public static readonly string CondominiumMeasurementOrderCardCode = "Código Parceiro".i18n();
            public static readonly string CondominiumMeasurementOrderCardName = "Nome Parceiro".i18n();
            public static readonly string CondominiumMeasurementOrderDateAdd = "Data do Pedido".i18n();
            public static readonly string CondominiumMeasurementOrderDocEntry = "Pedido".i18n();
            public static readonly string CondominiumMeasurementOrderDocStatus = "Status Int. Pedido".i18n();
            public static readonly string CondominiumMeasurementOrderDocTotal = "Total do Pedido".i18n();
            public static readonly string CondominiumMeasurementInvoiceId = "Cód. Med. Nota".i18n();
            /// <summary>
            /// Duplicates the order partner-code label. This is the same for the card name pair at
            /// this line and the next.
            /// </summary>
            public static readonly string CondominiumMeasurementInvoiceCardCode = "Código Parceiro".i18n();
            public static readonly string CondominiumMeasurementInvoiceCardName = "Nome Parceiro".i18n();
            public static readonly string CondominiumMeasurementInvoiceDateAdd = "Data da Nota".i18n();
            public static readonly string CondominiumMeasurementInvoiceDocEntry = "Nota".i18n();
            public static readonly string CondominiumMeasurementInvoiceDocStatus = "Status Int. Nota".i18n();
            /// <summary>
            /// Last of the descriptions. The order of entries in FieldsName and FieldsDescription
            /// matches the order of the fields above, but nothing in the code depends on that
            /// order.
            /// </summary>
            public static readonly string CondominiumMeasurementInvoiceDocTotal = "Total da Nota".i18n();
        }

        #endregion
    }
}
