/*
 * Holds one flat, row-shaped record that joins columns from several related groups: a rent
 * measurement header, an undertaking distribution share, a product line, a beneficiary share, and
 * the order and invoice documents raised for it. Each column is a private TableAdapterField built
 * from three things: a column name from FieldsName, a display label from FieldsDescription, and
 * either a DbType or a number. A public typed property reads each field through GetInt32,
 * GetString, GetDateTime or GetDecimal and writes through Value. Enum-typed properties sit on top
 * of the int status and type properties and only cast in both directions.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Provisions.RentMeasurements.ViewModels
{
    /// <summary>
    /// Inherits TableAdapter and declares each column as a readonly TableAdapterField. Callers can
    /// change a field's Value, but the field object itself is never replaced. All groups live side
    /// by side on one object, so a single instance carries the header, undertaking, product,
    /// beneficiary, order and invoice values together.
    /// </summary>
    public class RentMeasurementDistributionViewModel : TableAdapter
    {
        #region Structures 

        /// <summary>
        /// Column identifiers that are passed as the first constructor argument to the matching
        /// field below. Each value repeats its member name exactly. Editing a string here changes
        /// which column the field is bound to, even though the C# member keeps its name. The
        /// members are static readonly, so they are read as FieldsName.X without creating a struct
        /// instance.
        /// </summary>
        public struct FieldsName
        {
            #region RentMeasurement

            /// <summary>
            /// Header columns. The three Id columns, MeasurementId and CompanyId are declared as
            /// Int32 below; the reference dates and due date are dates, the total is decimal and
            /// the status is an int.
            /// </summary>
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string RentMeasurementDueDate = "RentMeasurementDueDate";
            public static readonly string RentMeasurementDocTotal = "RentMeasurementDocTotal";
            public static readonly string RentMeasurementStatus = "RentMeasurementStatus";

            #endregion

            #region RentMeasurementRestrictUndertaking

            /// <summary>
            /// Undertaking columns. The Id is Int32, the code and name are read as strings, and the
            /// percentage and value are decimals.
            /// </summary>
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string DistributionPrct = "DistributionPrct";
            public static readonly string DistributionValue = "DistributionValue";

            #endregion

            #region RentMeasurementProduct

            /// <summary>
            /// Product columns. The two Ids are Int32, the code and name are strings, and Weight
            /// and TransferValue are decimals.
            /// </summary>
            public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string Weight = "Weight";
            public static readonly string TransferValue = "TransferValue";

            #endregion

            #region RentMeasurementBeneficiary

            /// <summary>
            /// Beneficiary columns. They include the beneficiary share (PercentageRent, RentTotal,
            /// TaxSum), a status int, and TaxValueRangeId as an Int32.
            /// </summary>
            public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
            public static readonly string RentMeasurementBeneficiaryDateAdd = "RentMeasurementBeneficiaryDateAdd";
            public static readonly string BeneficiaryId = "BeneficiaryId";
            public static readonly string BeneficiaryCardCode = "BeneficiaryCardCode";
            public static readonly string BeneficiaryCardName = "BeneficiaryCardName";
            public static readonly string PercentageRent = "PercentageRent";
            public static readonly string RentTotal = "RentTotal";
            public static readonly string TaxSum = "TaxSum";
            public static readonly string RentMeasurementBeneficiaryStatus = "RentMeasurementBeneficiaryStatus";
            public static readonly string TaxValueRangeId = "TaxValueRangeId";

            #endregion

            #region RentMeasurementOrder

            /// <summary>
            /// Order document columns. Every member is prefixed RentMeasurementOrder so none
            /// collides with the invoice group, which has the same shape.
            /// </summary>
            public static readonly string RentMeasurementOrderId = "RentMeasurementOrderId";
            public static readonly string RentMeasurementOrderCardCode = "RentMeasurementOrderCardCode";
            public static readonly string RentMeasurementOrderCardName = "RentMeasurementOrderCardName";
            public static readonly string RentMeasurementOrderDateAdd = "RentMeasurementOrderDateAdd";
            public static readonly string RentMeasurementOrderDocEntry = "RentMeasurementOrderDocEntry";
            public static readonly string RentMeasurementOrderDocStatus = "RentMeasurementOrderDocStatus";
            public static readonly string RentMeasurementOrderDocTotal = "RentMeasurementOrderDocTotal";

            #endregion

            #region RentMeasurementInvoice            

            /// <summary>
            /// Invoice document columns. They mirror the order group one for one, differing only in
            /// the prefix.
            /// </summary>
            public static readonly string RentMeasurementInvoiceId = "RentMeasurementInvoiceId";
            public static readonly string RentMeasurementInvoiceCardCode = "RentMeasurementInvoiceCardCode";
            public static readonly string RentMeasurementInvoiceCardName = "RentMeasurementInvoiceCardName";
            public static readonly string RentMeasurementInvoiceDateAdd = "RentMeasurementInvoiceDateAdd";
            public static readonly string RentMeasurementInvoiceDocEntry = "RentMeasurementInvoiceDocEntry";
            public static readonly string RentMeasurementInvoiceDocStatus = "RentMeasurementInvoiceDocStatus";
            public static readonly string RentMeasurementInvoiceDocTotal = "RentMeasurementInvoiceDocTotal";

            #endregion
        }
        /// <summary>
        /// Labels passed as the second constructor argument. Each member shares its name with a
        /// FieldsName member, and that shared name is how the two are paired in the field
        /// declarations below. Labels are not unique: for example, both
        /// RentMeasurementOrderCardCode and RentMeasurementInvoiceCardCode read "Código Parceiro".
        /// A label therefore cannot be used to tell columns apart; go by FieldsName instead.
        /// </summary>
        public struct FieldsDescription
        {
            #region RentMeasurement
            /// <summary>
            /// The Id labels for the measurement, product and beneficiary groups repeat the column
            /// name itself rather than giving a Portuguese label.
            /// </summary>
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string ContractId = "Contrato";
            public static readonly string ClassificationProvisionType = "Tipo de fat. (Dist.)";
            public static readonly string MeasurementId = "Medição";
            public static readonly string CompanyId = "Empresa";
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string RentMeasurementDueDate = "Vencimento";
            public static readonly string RentMeasurementDocTotal = "Total Aluguel de Medição";
            public static readonly string RentMeasurementStatus = "Status Aluguel de Medição";
            #endregion

            #region RentMeasurementRestrictUndertaking
            public static readonly string UndertakingId = "Emp. Cód. Interno";
            public static readonly string UndertakingCode = "Cód. Empreendimento";
            public static readonly string UndertakingName = "Nome Empreendimento";
            public static readonly string DistributionPrct = "% Para Distribuição";
            public static readonly string DistributionValue = "Valor Para Distribuição";
            #endregion

            #region RentMeasurementProduct
            public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
            public static readonly string ProductId = "Produto Id";
            public static readonly string ProductCode = "Código Produto";
            public static readonly string ProductName = "Nome Produto";
            public static readonly string Weight = "Peso";
            public static readonly string TransferValue = "TransferVValor Repassealue";
            #endregion

            #region RentMeasurementBeneficiary
            public static readonly string RentMeasurementBeneficiaryId = "RentMeasurementBeneficiaryId";
            public static readonly string RentMeasurementBeneficiaryDateAdd = "Data de Cadastro";
            public static readonly string BeneficiaryId = "Benef. Id";
            public static readonly string BeneficiaryCardCode = "Código do Beneficiário";
            public static readonly string BeneficiaryCardName = "Nome Beneficiário";
            public static readonly string PercentageRent = "% Aluguel";
            public static readonly string RentTotal = "Total a Distribuir";
            public static readonly string TaxSum = "Total do Imposto";
            public static readonly string RentMeasurementBeneficiaryStatus = "Status";
            public static readonly string TaxValueRangeId = "Cód. Inter. Imposto";
            #endregion

            #region RentMeasurementOrderDocument
            /// <summary>
            /// The order labels use "Pedido" wording. The invoice group below repeats the same
            /// pattern with "Nota", so the two groups differ only in those words and in their Id
            /// and DocEntry labels.
            /// </summary>
            public static readonly string RentMeasurementOrderId = "Cód. Med. Pedido";
            public static readonly string RentMeasurementOrderCardCode = "Código Parceiro";
            public static readonly string RentMeasurementOrderCardName = "Nome Parceiro";
            public static readonly string RentMeasurementOrderDateAdd = "Data do Pedido";
            public static readonly string RentMeasurementOrderDocEntry = "Pedido";
            public static readonly string RentMeasurementOrderDocStatus = "Status Int. Pedido";
            public static readonly string RentMeasurementOrderDocTotal = "Total do Pedido";
            #endregion

            #region RentMeasurementInvoiceDocument
            /// <summary>
            /// The card code and card name labels here are identical to the order ones, so a grid
            /// showing both groups would show two columns with the same header text.
            /// </summary>
            public static readonly string RentMeasurementInvoiceId = "Cód. Med. Nota";
            public static readonly string RentMeasurementInvoiceCardCode = "Código Parceiro";
            public static readonly string RentMeasurementInvoiceCardName = "Nome Parceiro";
            public static readonly string RentMeasurementInvoiceDateAdd = "Data da Nota";
            public static readonly string RentMeasurementInvoiceDocEntry = "Nota";
            public static readonly string RentMeasurementInvoiceDocStatus = "Status Int. Nota";
            public static readonly string RentMeasurementInvoiceDocTotal = "Total da Nota";
            #endregion
            
            #region Contract
            public static readonly string ContractAlternateNumber = "Nº Alternativo";
            public static readonly string ContractClassificationId = "Classificação";
            public static readonly string ContractProjectId = "Projeto";
            public static readonly string ContractPaymentMethod = "Forma de Pagamento";
            #endregion

            #region BusinessPlace
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            #endregion
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Has an empty body, so nothing is added here beyond whatever the base class does. All
        /// fields are already built by their initializers when the object is constructed, so they
        /// exist before Create can run.
        /// </summary>
        public override void Create()
        {
        }

        #endregion

        #region RentMeasurement

        /// <summary>
        /// Each field is built the same way: the FieldsName entry, then the FieldsDescription entry
        /// with the same member name, then a DbType. Adding a column means adding a matching entry
        /// to both structs, a field like this one, and a property pair like the one below.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId,
                                                                                        DbType.Int32);

        /// <summary>
        /// The getter reads through GetInt32 and the setter assigns Value directly. No range or
        /// zero check is made here, so the value stored is exactly the value set.
        /// </summary>
        public int RentMeasurementId
        {
            get { return m_RentMeasurementId.GetInt32(); }
            set { m_RentMeasurementId.Value = value; }
        }

        /// <summary>
        /// Declared as Int32 like the other Id columns in this group.
        /// </summary>
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId,
                                                                                DbType.Int32);
        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        /// <summary>
        /// Stores the classification as a plain int column. The enum view of the same column is the
        /// next property.
        /// </summary>
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType,
                                                                                         DbType.Int32);
        public int ClassificationProvisionType
        {
            get { return m_ClassificationProvisionType.GetInt32(); }
            set { m_ClassificationProvisionType.Value = value; }
        }
        /// <summary>
        /// This property has the same name as its type, which C# allows; inside the getter and
        /// setter the cast still resolves to the enum type. The cast does not validate, so a stored
        /// int with no named member comes back as an unnamed enum value. For example, a stored 7
        /// with no member for 7 returns (ClassificationProvisionTypeEnum)7, and any switch over it
        /// needs a default branch. Setting the enum writes its underlying int to
        /// ClassificationProvisionType.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum
        {
            get { return (ClassificationProvisionTypeEnum)ClassificationProvisionType; }
            set { ClassificationProvisionType = (int)value; }
        }

        /// <summary>
        /// Uses the same Int32 pattern as ContractId.
        /// </summary>
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId,
                                                                                    DbType.Int32);
        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        /// <summary>
        /// Uses the same Int32 pattern as ContractId.
        /// </summary>
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId,
                                                                                   DbType.Int32);
        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        /// <summary>
        /// One end of the reference period, with ReferenceDateFinal as the other end. Both setters
        /// store what they are given, so this class does not require the initial date to fall on or
        /// before the final date.
        /// </summary>
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial,
                                                                              DbType.DateTime);
        public DateTime ReferenceDateInitial
        {
            get { return m_ReferenceDateInitial.GetDateTime(); }
            set { m_ReferenceDateInitial.Value = value; }
        }

        /// <summary>
        /// Same DbType.DateTime declaration as ReferenceDateInitial.
        /// </summary>
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal,
                                                                              DbType.DateTime);
        public DateTime ReferenceDateFinal
        {
            get { return m_ReferenceDateFinal.GetDateTime(); }
            set { m_ReferenceDateFinal.Value = value; }
        }

        /// <summary>
        /// This is the only date in the header declared as DbType.Date rather than DbType.DateTime.
        /// The property still exposes a full DateTime, so any time part depends on how the field
        /// stores a Date.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementDueDate = new TableAdapterField(FieldsName.RentMeasurementDueDate, FieldsDescription.RentMeasurementDueDate,
                                                                              DbType.Date);
        public DateTime RentMeasurementDueDate
        {
            get { return m_RentMeasurementDueDate.GetDateTime(); }
            set { m_RentMeasurementDueDate.Value = value; }
        }

        /// <summary>
        /// Declared as DbType.Decimal with no extra numeric arguments, unlike the distribution,
        /// RentTotal and TaxSum decimals, which also pass 18 and 6.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementDocTotal = new TableAdapterField(FieldsName.RentMeasurementDocTotal, FieldsDescription.RentMeasurementDocTotal, 
                                                                               DbType.Decimal);
        public decimal RentMeasurementDocTotal
        {
            get { return m_RentMeasurementDocTotal.GetDecimal(); }
            set { m_RentMeasurementDocTotal.Value = value; }
        }

        /// <summary>
        /// Header status stored as an int. StatusEnum below is the typed view of this same column.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementStatus = new TableAdapterField(FieldsName.RentMeasurementStatus, FieldsDescription.RentMeasurementStatus,
                                                                                       DbType.Int32);
        public int RentMeasurementStatus
        {
            get { return m_RentMeasurementStatus.GetInt32(); }
            set { m_RentMeasurementStatus.Value = value; }
        }
        /// <summary>
        /// The property name StatusEnum does not follow the column name, unlike the other enum
        /// wrappers in this class. It reads and writes RentMeasurementStatus, so setting either
        /// property changes both. The cast is unchecked in the same way as
        /// ClassificationProvisionTypeEnum.
        /// </summary>
        public RentMeasurementStatusEnum StatusEnum
        {
            get { return (RentMeasurementStatusEnum)this.RentMeasurementStatus; }
            set { this.RentMeasurementStatus = (int)value; }
        }

        #endregion

        #region RentMeasurementRestrictUndertaking

        /// <summary>
        /// Undertaking key, declared Int32 like the header Ids.
        /// </summary>
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId,
                                                                                        DbType.Int32);
        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        /// <summary>
        /// Passes the number 20 where other fields pass a DbType, and the property reads it with
        /// GetString. String columns in this class use 20 for codes and 100 or 200 for names.
        /// </summary>
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode,
                                                                            20);
        public string UndertakingCode
        {
            get { return m_UndertakingCode.GetString(); }
            set { m_UndertakingCode.Value = value; }
        }

        /// <summary>
        /// Passes 100, the same number used for ProductName. The beneficiary, order and invoice
        /// card names pass 200 instead.
        /// </summary>
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName,
                                                                    100);
        public string UndertakingName
        {
            get { return m_UndertakingName.GetString(); }
            set { m_UndertakingName.Value = value; }
        }

        /// <summary>
        /// Passes 18 and 6 after DbType.Decimal. This pair also appears on DistributionValue,
        /// RentTotal and TaxSum, while Weight, TransferValue, PercentageRent and the document
        /// totals pass only the type. Keep the two kinds apart when adding decimal columns. No link
        /// between the percentage and DistributionValue is computed here; each is set on its own.
        /// </summary>
        private readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct,
                                                                                DbType.Decimal, 18, 6);
        public decimal DistributionPrct
        {
            get { return m_DistributionPrct.GetDecimal(); }
            set { m_DistributionPrct.Value = value; }                
        }

        /// <summary>
        /// Stored independently of DistributionPrct, so setting one does not update the other.
        /// </summary>
        private readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue,
                                                                                DbType.Decimal, 18, 6);
        public decimal DistributionValue
        {
            get { return m_DistributionValue.GetDecimal(); }
            set { m_DistributionValue.Value = value; }                
        }

        #endregion

        #region RentMeasurementProduct   
        
        /// <summary>
        /// Product line key, declared Int32.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementProductId = new TableAdapterField(FieldsName.RentMeasurementProductId, FieldsDescription.RentMeasurementProductId,
                                                                                        DbType.Int32);
        public int RentMeasurementProductId
        {
            get { return m_RentMeasurementProductId.GetInt32(); }
            set { m_RentMeasurementProductId.Value = value; }
        }

        /// <summary>
        /// Product reference, declared Int32; the code and name below are its text columns.
        /// </summary>
        private readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId,
                                                                                DbType.Int32);
        public int ProductId
        {
            get { return m_ProductId.GetInt32(); }
            set { m_ProductId.Value = value; }
        }

        /// <summary>
        /// Passes 20 and is read as a string, the same as the other code columns.
        /// </summary>
        private readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode,
                                                                            20);
        public string ProductCode
        {
            get { return m_ProductCode.GetString(); }
            set { m_ProductCode.Value = value; }
        }

        /// <summary>
        /// Passes 100 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_ProductName = new TableAdapterField(FieldsName.ProductName, FieldsDescription.ProductName,
                                                                    100);
        public string ProductName
        {
            get { return m_ProductName.GetString(); }
            set { m_ProductName.Value = value; }
        }

        /// <summary>
        /// Decimal declared with the type only, without the 18, 6 pair used by the distribution
        /// columns.
        /// </summary>
        private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight,
                                                                                DbType.Decimal);
        public decimal Weight
        {
            get { return m_Weight.GetDecimal(); }
            set { m_Weight.Value = value; }                
        }

        /// <summary>
        /// Decimal declared with the type only. Its label comes from
        /// FieldsDescription.TransferValue.
        /// </summary>
        private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue, FieldsDescription.TransferValue,
                                                                                DbType.Decimal);
        public decimal TransferValue
        {
            get { return m_TransferValue.GetDecimal(); }
            set { m_TransferValue.Value = value; }                
        }

        #endregion

        #region RentMeasurementBeneficiary

        /// <summary>
        /// Beneficiary row key, declared Int32.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementBeneficiaryId = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryId, FieldsDescription.RentMeasurementBeneficiaryId,
                                                                                        DbType.Int32);
        public int RentMeasurementBeneficiaryId
        {
            get { return m_RentMeasurementBeneficiaryId.GetInt32(); }
            set { m_RentMeasurementBeneficiaryId.Value = value; }
        }

        /// <summary>
        /// Declared as DbType.DateTime, so unlike RentMeasurementDueDate it is declared with a time
        /// part.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementBeneficiaryDateAdd = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryDateAdd, FieldsDescription.RentMeasurementBeneficiaryDateAdd,
                                                                                                    DbType.DateTime);
        public DateTime RentMeasurementBeneficiaryDateAdd
        {
            get { return m_RentMeasurementBeneficiaryDateAdd.GetDateTime(); }
            set { m_RentMeasurementBeneficiaryDateAdd.Value = value; }
        }

        /// <summary>
        /// Beneficiary reference, declared Int32; the card code and card name below are its text
        /// columns.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField(FieldsName.BeneficiaryId, FieldsDescription.BeneficiaryId,
                                                                                        DbType.Int32);
        public int BeneficiaryId
        {
            get { return m_BeneficiaryId.GetInt32(); }
            set { m_BeneficiaryId.Value = value; }
        }

        /// <summary>
        /// Passes 20 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryCardCode = new TableAdapterField(FieldsName.BeneficiaryCardCode, FieldsDescription.BeneficiaryCardCode,
                                                                            20);
        public string BeneficiaryCardCode
        {
            get { return m_BeneficiaryCardCode.GetString(); }
            set { m_BeneficiaryCardCode.Value = value; }
        }

        /// <summary>
        /// Passes 200, twice the number used for ProductName and UndertakingName.
        /// </summary>
        private readonly TableAdapterField m_BeneficiaryCardName = new TableAdapterField(FieldsName.BeneficiaryCardName, FieldsDescription.BeneficiaryCardName,
                                                                    200);
        public string BeneficiaryCardName
        {
            get { return m_BeneficiaryCardName.GetString(); }
            set { m_BeneficiaryCardName.Value = value; }
        }

        /// <summary>
        /// Decimal declared with the type only, unlike RentTotal and TaxSum next to it, which pass
        /// 18 and 6. No calculation links this percentage to RentTotal inside this class.
        /// </summary>
        private readonly TableAdapterField m_PercentageRent = new TableAdapterField(FieldsName.PercentageRent, FieldsDescription.PercentageRent,
                                                                                DbType.Decimal);
        public decimal PercentageRent
        {
            get { return m_PercentageRent.GetDecimal(); }
            set { m_PercentageRent.Value = value; }                
        }

        /// <summary>
        /// Passes 18 and 6 like the distribution decimals. Its value is set directly and is not
        /// derived from PercentageRent or RentMeasurementDocTotal here.
        /// </summary>
        private readonly TableAdapterField m_RentTotal = new TableAdapterField(FieldsName.RentTotal, FieldsDescription.RentTotal,
                                                                                DbType.Decimal, 18, 6);
        public decimal RentTotal
        {
            get { return m_RentTotal.GetDecimal(); }
            set { m_RentTotal.Value = value; }
        }

        /// <summary>
        /// Passes 18 and 6. Like RentTotal, it is set directly and not derived here.
        /// </summary>
        private readonly TableAdapterField m_TaxSum = new TableAdapterField(FieldsName.TaxSum, FieldsDescription.TaxSum,
                                                                                DbType.Decimal, 18, 6);
        public decimal TaxSum
        {
            get { return m_TaxSum.GetDecimal(); }
            set { m_TaxSum.Value = value; }
        }

        /// <summary>
        /// Beneficiary status stored as an int. It is read and written both directly and through
        /// the enum property below.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementBeneficiaryStatus = new TableAdapterField(FieldsName.RentMeasurementBeneficiaryStatus, FieldsDescription.RentMeasurementBeneficiaryStatus,
                                                                                       DbType.Int32);
        public int RentMeasurementBeneficiaryStatus
        {
            get { return m_RentMeasurementBeneficiaryStatus.GetInt32(); }
            set { m_RentMeasurementBeneficiaryStatus.Value = value; }
        }
        /// <summary>
        /// Casts to and from RentMeasurementBeneficiaryStatusEnum without validation, so an int
        /// with no named member passes through unchanged. Setting it writes the underlying int to
        /// RentMeasurementBeneficiaryStatus.
        /// </summary>
        public RentMeasurementBeneficiaryStatusEnum RentMeasurementBeneficiaryStatusEnum
        {
            get { return (RentMeasurementBeneficiaryStatusEnum)this.RentMeasurementBeneficiaryStatus; }
            set { this.RentMeasurementBeneficiaryStatus = (int)value; }
        }

        /// <summary>
        /// Declared Int32, the same as the other Id columns.
        /// </summary>
        private readonly TableAdapterField m_TaxValueRangeId = new TableAdapterField(FieldsName.TaxValueRangeId, FieldsDescription.TaxValueRangeId,
                                                                                DbType.Int32);
        public int TaxValueRangeId
        {
            get { return m_TaxValueRangeId.GetInt32(); }
            set { m_TaxValueRangeId.Value = value; }                
        }

        #endregion

        #region RentMeasurementOrder

        /// <summary>
        /// Order group key. This field and the next six are named so that the invoice group below
        /// can use the same shape without clashing.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderId = new TableAdapterField(FieldsName.RentMeasurementOrderId, FieldsDescription.RentMeasurementOrderId,
                                                                                        DbType.Int32);
        public int RentMeasurementOrderId
        {
            get { return m_RentMeasurementOrderId.GetInt32(); }
            set { m_RentMeasurementOrderId.Value = value; }
        }

        /// <summary>
        /// Passes 20 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderCardCode = new TableAdapterField(FieldsName.RentMeasurementOrderCardCode, FieldsDescription.RentMeasurementOrderCardCode,
                                                                            20);
        public string RentMeasurementOrderCardCode
        {
            get { return m_RentMeasurementOrderCardCode.GetString(); }
            set { m_RentMeasurementOrderCardCode.Value = value; }
        }

        /// <summary>
        /// Passes 200 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderCardName = new TableAdapterField(FieldsName.RentMeasurementOrderCardName, FieldsDescription.RentMeasurementOrderCardName,
                                                                    200);
        public string RentMeasurementOrderCardName
        {
            get { return m_RentMeasurementOrderCardName.GetString(); }
            set { m_RentMeasurementOrderCardName.Value = value; }
        }

        /// <summary>
        /// Declared as DbType.DateTime.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderDateAdd = new TableAdapterField(FieldsName.RentMeasurementOrderDateAdd, FieldsDescription.RentMeasurementOrderDateAdd,
                                                                                  DbType.DateTime);
        public DateTime RentMeasurementOrderDateAdd
        {
            get { return m_RentMeasurementOrderDateAdd.GetDateTime(); }
            set { m_RentMeasurementOrderDateAdd.Value = value; }
        }

        /// <summary>
        /// Document entry number, declared Int32 and read through GetInt32.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderDocEntry = new TableAdapterField(FieldsName.RentMeasurementOrderDocEntry, FieldsDescription.RentMeasurementOrderDocEntry, 
                                                                               DbType.Int32);
        public int RentMeasurementOrderDocEntry
        {
            get { return m_RentMeasurementOrderDocEntry.GetInt32(); }
            set { m_RentMeasurementOrderDocEntry.Value = value; }
        }

        /// <summary>
        /// Order document status stored as an int. The enum view follows.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderDocStatus = new TableAdapterField(FieldsName.RentMeasurementOrderDocStatus, FieldsDescription.RentMeasurementOrderDocStatus, 
                                                                               DbType.Int32);
        public int RentMeasurementOrderDocStatus
        {
            get { return m_RentMeasurementOrderDocStatus.GetInt32(); }
            set { m_RentMeasurementOrderDocStatus.Value = value; }
        }
        /// <summary>
        /// Uses RentMeasurementDocStatusEnum, the same enum type as the invoice status wrapper, so
        /// both document statuses share one set of named values. The cast is unchecked in both
        /// directions.
        /// </summary>
        public RentMeasurementDocStatusEnum RentMeasurementOrderDocStatusEnum
        {
            get { return (RentMeasurementDocStatusEnum)this.RentMeasurementOrderDocStatus; }
            set { this.RentMeasurementOrderDocStatus = (int)value; }
        }


        /// <summary>
        /// Decimal declared with the type only, like RentMeasurementDocTotal.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementOrderDocTotal = new TableAdapterField(FieldsName.RentMeasurementOrderDocTotal, FieldsDescription.RentMeasurementOrderDocTotal, 
                                                                               DbType.Decimal);
        public decimal RentMeasurementOrderDocTotal
        {
            get { return m_RentMeasurementOrderDocTotal.GetDecimal(); }
            set { m_RentMeasurementOrderDocTotal.Value = value; }
        }

        #endregion

        #region RentMeasurementInvoice

        /// <summary>
        /// Invoice group key. The fields from here to the end repeat the order group's types and
        /// numbers one for one.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceId = new TableAdapterField(FieldsName.RentMeasurementInvoiceId, FieldsDescription.RentMeasurementInvoiceId,
                                                                                        DbType.Int32);
        public int RentMeasurementInvoiceId
        {
            get { return m_RentMeasurementInvoiceId.GetInt32(); }
            set { m_RentMeasurementInvoiceId.Value = value; }
        }

        /// <summary>
        /// Passes 20 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceCardCode = new TableAdapterField(FieldsName.RentMeasurementInvoiceCardCode, FieldsDescription.RentMeasurementInvoiceCardCode,
                                                                            20);
        public string RentMeasurementInvoiceCardCode
        {
            get { return m_RentMeasurementInvoiceCardCode.GetString(); }
            set { m_RentMeasurementInvoiceCardCode.Value = value; }
        }

        /// <summary>
        /// Passes 200 and is read as a string.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceCardName = new TableAdapterField(FieldsName.RentMeasurementInvoiceCardName, FieldsDescription.RentMeasurementInvoiceCardName,
                                                                    200);
        public string RentMeasurementInvoiceCardName
        {
            get { return m_RentMeasurementInvoiceCardName.GetString(); }
            set { m_RentMeasurementInvoiceCardName.Value = value; }
        }

        /// <summary>
        /// Declared as DbType.DateTime.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceDateAdd = new TableAdapterField(FieldsName.RentMeasurementInvoiceDateAdd, FieldsDescription.RentMeasurementInvoiceDateAdd,
                                                                                  DbType.DateTime);
        public DateTime RentMeasurementInvoiceDateAdd
        {
            get { return m_RentMeasurementInvoiceDateAdd.GetDateTime(); }
            set { m_RentMeasurementInvoiceDateAdd.Value = value; }
        }

        /// <summary>
        /// Declared Int32 and read through GetInt32.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceDocEntry = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocEntry, FieldsDescription.RentMeasurementInvoiceDocEntry, 
                                                                               DbType.Int32);
        public int RentMeasurementInvoiceDocEntry
        {
            get { return m_RentMeasurementInvoiceDocEntry.GetInt32(); }
            set { m_RentMeasurementInvoiceDocEntry.Value = value; }
        }

        /// <summary>
        /// Invoice document status stored as an int. The enum view follows.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceDocStatus = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocStatus, FieldsDescription.RentMeasurementInvoiceDocStatus, 
                                                                               DbType.Int32);
        public int RentMeasurementInvoiceDocStatus
        {
            get { return m_RentMeasurementInvoiceDocStatus.GetInt32(); }
            set { m_RentMeasurementInvoiceDocStatus.Value = value; }
        }
        /// <summary>
        /// Casts through the same RentMeasurementDocStatusEnum as the order status. A value that is
        /// valid for one document status is therefore valid for the other. Unnamed ints pass
        /// through unchecked.
        /// </summary>
        public RentMeasurementDocStatusEnum RentMeasurementInvoiceDocStatusEnum
        {
            get { return (RentMeasurementDocStatusEnum)this.RentMeasurementInvoiceDocStatus; }
            set { this.RentMeasurementInvoiceDocStatus = (int)value; }
        }

        /// <summary>
        /// Decimal declared with the type only. It is stored separately from
        /// RentMeasurementOrderDocTotal and RentMeasurementDocTotal, and nothing in this class
        /// compares or syncs the three totals.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementInvoiceDocTotal = new TableAdapterField(FieldsName.RentMeasurementInvoiceDocTotal, FieldsDescription.RentMeasurementInvoiceDocTotal, 
                                                                               DbType.Decimal);
        public decimal RentMeasurementInvoiceDocTotal
        {
            get { return m_RentMeasurementInvoiceDocTotal.GetDecimal(); }
            set { m_RentMeasurementInvoiceDocTotal.Value = value; }
        }

        #endregion
    }
}
