/*
 * Holds one rent measurement row joined with contract and business place columns, and tracks how
 * much of its document total has been released. Every scalar property reads and writes through its
 * own private TableAdapterField, whose column name and description come from the matching
 * FieldsName and FieldsDescription entries. The ProductsBeneficiaries list feeds SetAllowedValues.
 * That method sums the RentTotal of beneficiaries whose status is Allowed or Provisioned into
 * DocTotalAllowed, then derives DocTotalToAllow. Both total getters only read the stored
 * DocTotalToAllow, so SetAllowedValues or SetDocTotalToAllow must run again after the list or
 * RentMeasurementDocTotal changes.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Provisions.RentMeasurements.ViewModels
{
    /// <summary>
    /// The class is exposed through IDocumentTotal and IDocumentTotalToAllow. Its two getters at
    /// the end both return the amount still to be released, not the full RentMeasurementDocTotal.
    /// </summary>
    public class RentMeasurementPartial : TableAdapter, IDocumentTotal, IDocumentTotalToAllow
    {
        /// <summary>
        /// Column names built with nameof, so each string equals its member name; for example
        /// FieldsName.DocTotalAllowed is "DocTotalAllowed". Renaming an entry changes the column
        /// name its TableAdapterField is built with.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string RentMeasurementId = nameof(RentMeasurementId);
            public static readonly string RentMeasurementContractId = nameof(RentMeasurementContractId);
            public static readonly string RentMeasurementClassificationProvisionType = nameof(RentMeasurementClassificationProvisionType);
            public static readonly string RentMeasurementMeasurementId = nameof(RentMeasurementMeasurementId);
            public static readonly string RentMeasurementCompanyId = nameof(RentMeasurementCompanyId);
            public static readonly string RentMeasurementReferenceDateInitial = nameof(RentMeasurementReferenceDateInitial);
            public static readonly string RentMeasurementReferenceDateFinal = nameof(RentMeasurementReferenceDateFinal);
            public static readonly string RentMeasurementDueDate = nameof(RentMeasurementDueDate);
            public static readonly string RentMeasurementDocTotal = nameof(RentMeasurementDocTotal);
            public static readonly string RentMeasurementStatus = nameof(RentMeasurementStatus);
            public static readonly string ContractCardCode = nameof(ContractCardCode);
            public static readonly string ContractCardName = nameof(ContractCardName);
            public static readonly string ContractAlternateNumber = nameof(ContractAlternateNumber);
            public static readonly string ContractClassificationId = nameof(ContractClassificationId);
            public static readonly string ContractProjectId = nameof(ContractProjectId);
            public static readonly string ContractPaymentMethod = nameof(ContractPaymentMethod);
            public static readonly string BusinessPlaceId = nameof(BusinessPlaceId);
            public static readonly string BusinessPlaceName = nameof(BusinessPlaceName);
            public static readonly string DocTotalAllowed = nameof(DocTotalAllowed);
            public static readonly string DocTotalToAllow = nameof(DocTotalToAllow);
            public static readonly string CalcFactorDistAllowed = nameof(CalcFactorDistAllowed);
            public static readonly string CalcFactorDistToAllow = nameof(CalcFactorDistToAllow);
        }

        /// <summary>
        /// Portuguese text passed as the second TableAdapterField argument for the FieldsName entry
        /// of the same name. RentMeasurementId is the one entry whose text equals its column name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string RentMeasurementId = "RentMeasurementId";
            public static readonly string RentMeasurementContractId = "Contrato";
            public static readonly string RentMeasurementClassificationProvisionType = "Tipo de fat. (Dist.)";
            public static readonly string RentMeasurementMeasurementId = "Medição";
            public static readonly string RentMeasurementCompanyId = "Empresa";
            public static readonly string RentMeasurementReferenceDateInitial = "Referência Inicial";
            public static readonly string RentMeasurementReferenceDateFinal = "Referência Final";
            public static readonly string RentMeasurementDueDate = "Vencimento";
            public static readonly string RentMeasurementDocTotal = "Total Aluguel de Medição";
            public static readonly string RentMeasurementStatus = "Status Aluguel de Medição";
            public static readonly string ContractCardCode = "Código Parceiro";
            public static readonly string ContractCardName = "Nome Parceiro";
            public static readonly string ContractAlternateNumber = "Nº Alternativo";
            public static readonly string ContractClassificationId = "Classificação";
            public static readonly string ContractProjectId = "Projeto";
            public static readonly string ContractPaymentMethod = "Forma de Pagamento";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            public static readonly string DocTotalAllowed = "Total Liberado";
            public static readonly string DocTotalToAllow = "Total p/ Liberação";
            public static readonly string CalcFactorDistAllowed = "Fator de Cálculo Liberado";
            public static readonly string CalcFactorDistToAllow = "Fator de Cálculo p/ Liberar";
        }

        public override void Create()
        {
        }

        /// <summary>
        /// Each field pairs a FieldsName entry with its FieldsDescription entry and a DbType. The
        /// public properties below keep no state of their own and read and write only through these
        /// fields.
        /// </summary>
        private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementContractId = new TableAdapterField(FieldsName.RentMeasurementContractId, FieldsDescription.RentMeasurementContractId, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementClassificationProvisionType = new TableAdapterField(FieldsName.RentMeasurementClassificationProvisionType, FieldsDescription.RentMeasurementClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementMeasurementId = new TableAdapterField(FieldsName.RentMeasurementMeasurementId, FieldsDescription.RentMeasurementMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementCompanyId = new TableAdapterField(FieldsName.RentMeasurementCompanyId, FieldsDescription.RentMeasurementCompanyId, DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementReferenceDateInitial = new TableAdapterField(FieldsName.RentMeasurementReferenceDateInitial, FieldsDescription.RentMeasurementReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_RentMeasurementReferenceDateFinal = new TableAdapterField(FieldsName.RentMeasurementReferenceDateFinal, FieldsDescription.RentMeasurementReferenceDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_RentMeasurementDueDate = new TableAdapterField(FieldsName.RentMeasurementDueDate, FieldsDescription.RentMeasurementDueDate, DbType.Date);
        private readonly TableAdapterField m_RentMeasurementDocTotal = new TableAdapterField(FieldsName.RentMeasurementDocTotal, FieldsDescription.RentMeasurementDocTotal, DbType.Decimal);
        private readonly TableAdapterField m_RentMeasurementStatus = new TableAdapterField(FieldsName.RentMeasurementStatus, FieldsDescription.RentMeasurementStatus, DbType.Int32);
        /// <summary>
        /// From here the contract fields, and BusinessPlaceName below, pass an integer third
        /// argument (20, 200, 100 or 15) instead of a DbType.
        /// </summary>
        private readonly TableAdapterField m_ContractCardCode = new TableAdapterField(FieldsName.ContractCardCode, FieldsDescription.ContractCardCode, 20);
        private readonly TableAdapterField m_ContractCardName = new TableAdapterField(FieldsName.ContractCardName, FieldsDescription.ContractCardName, 200);
        private readonly TableAdapterField m_ContractAlternateNumber = new TableAdapterField(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        private readonly TableAdapterField m_ContractClassificationId = new TableAdapterField(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, 100);
        private readonly TableAdapterField m_ContractProjectId = new TableAdapterField(FieldsName.ContractProjectId, FieldsDescription.ContractProjectId, 20);
        private readonly TableAdapterField m_ContractPaymentMethod = new TableAdapterField(FieldsName.ContractPaymentMethod, FieldsDescription.ContractPaymentMethod, 15);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        /// <summary>
        /// DocTotalAllowed and DocTotalToAllow are written by SetAllowedValues and
        /// SetDocTotalToAllow. The two CalcFactorDist fields are plain stored values, with no
        /// calculation in this class.
        /// </summary>
        private readonly TableAdapterField m_DocTotalAllowed = new TableAdapterField(FieldsName.DocTotalAllowed, FieldsDescription.DocTotalAllowed, DbType.Decimal);
        private readonly TableAdapterField m_DocTotalToAllow = new TableAdapterField(FieldsName.DocTotalToAllow, FieldsDescription.DocTotalToAllow, DbType.Decimal);
        private readonly TableAdapterField m_CalcFactorDistAllowed = new TableAdapterField(FieldsName.CalcFactorDistAllowed, FieldsDescription.CalcFactorDistAllowed, DbType.Decimal);
        private readonly TableAdapterField m_CalcFactorDistToAllow = new TableAdapterField(FieldsName.CalcFactorDistToAllow, FieldsDescription.CalcFactorDistToAllow, DbType.Decimal);

        /// <summary>
        /// Starts ProductsBeneficiaries as an empty list so SetAllowedValues can run on a fresh
        /// instance. With no beneficiaries it sets DocTotalAllowed to 0 and DocTotalToAllow to the
        /// full RentMeasurementDocTotal.
        /// </summary>
        public RentMeasurementPartial()
        {
            ProductsBeneficiaries = new List<RentMeasurementProductBeneficiary>();
        }

        /// <summary>
        /// The public setter lets callers replace the whole list. Assigning null makes
        /// SetAllowedValues throw ArgumentNullException from LINQ's Where.
        /// </summary>
        public List<RentMeasurementProductBeneficiary> ProductsBeneficiaries { get; set; }
        public int RentMeasurementId { get => m_RentMeasurementId.GetInt32(); set => m_RentMeasurementId.Value = value; }
        public int RentMeasurementContractId { get => m_RentMeasurementContractId.GetInt32(); set => m_RentMeasurementContractId.Value = value; }
        public int RentMeasurementClassificationProvisionType { get => m_RentMeasurementClassificationProvisionType.GetInt32(); set => m_RentMeasurementClassificationProvisionType.Value = value; }
        /// <summary>
        /// Casts the stored int to and from ClassificationProvisionTypeEnum with no range check. An
        /// int with no matching member still converts and round-trips unchanged.
        /// </summary>
        public ClassificationProvisionTypeEnum RentMsrClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)RentMeasurementClassificationProvisionType; set => RentMeasurementClassificationProvisionType = (int)value; }
        public int RentMeasurementMeasurementId { get => m_RentMeasurementMeasurementId.GetInt32(); set => m_RentMeasurementMeasurementId.Value = value; }
        public int RentMeasurementCompanyId { get => m_RentMeasurementCompanyId.GetInt32(); set => m_RentMeasurementCompanyId.Value = value; }
        public DateTime RentMeasurementReferenceDateInitial { get => m_RentMeasurementReferenceDateInitial.GetDateTime(); set => m_RentMeasurementReferenceDateInitial.Value = value; }
        public DateTime RentMeasurementReferenceDateFinal { get => m_RentMeasurementReferenceDateFinal.GetDateTime(); set => m_RentMeasurementReferenceDateFinal.Value = value; }
        public DateTime RentMeasurementDueDate { get => m_RentMeasurementDueDate.GetDateTime(); set => m_RentMeasurementDueDate.Value = value; }
        public decimal RentMeasurementDocTotal { get => m_RentMeasurementDocTotal.GetDecimal(); set => m_RentMeasurementDocTotal.Value = value; }
        public int RentMeasurementStatus { get => m_RentMeasurementStatus.GetInt32(); set => m_RentMeasurementStatus.Value = value; }
        /// <summary>
        /// Same unchecked cast in both directions as RentMsrClassificationProvisionTypeEnum, here
        /// over RentMeasurementStatus.
        /// </summary>
        public RentMeasurementStatusEnum RentMeasurementStatusEnum { get => (RentMeasurementStatusEnum)RentMeasurementStatus; set => RentMeasurementStatus = (int)value; }
        public string ContractCardCode { get => m_ContractCardCode.GetString(); set => m_ContractCardCode.Value = value; }
        public string ContractCardName { get => m_ContractCardName.GetString(); set => m_ContractCardName.Value = value; }
        public string ContractAlternateNumber { get => m_ContractAlternateNumber.GetString(); set => m_ContractAlternateNumber.Value = value; }
        public int ContractClassificationId { get => m_ContractClassificationId.GetInt32(); set => m_ContractClassificationId.Value = value; }
        public string ContractProjectId { get => m_ContractProjectId.GetString(); set => m_ContractProjectId.Value = value; }
        public string ContractPaymentMethod { get => m_ContractPaymentMethod.GetString(); set => m_ContractPaymentMethod.Value = value; }
        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }
        public string BusinessPlaceName { get => m_BusinessPlaceName.GetString(); set => m_BusinessPlaceName.Value = value; }
        public decimal DocTotalAllowed { get => m_DocTotalAllowed.GetDecimal(); set => m_DocTotalAllowed.Value = value; }
        public decimal DocTotalToAllow { get => m_DocTotalToAllow.GetDecimal(); set => m_DocTotalToAllow.Value = value; }
        public decimal CalcFactorDistAllowed { get => m_CalcFactorDistAllowed.GetDecimal(); set => m_CalcFactorDistAllowed.Value = value; }
        public decimal CalcFactorDistToAllow { get => m_CalcFactorDistToAllow.GetDecimal(); set => m_CalcFactorDistToAllow.Value = value; }

        /// <summary>
        /// Derives the remaining amount as RentMeasurementDocTotal minus DocTotalAllowed, stores it
        /// in DocTotalToAllow and returns it; for example, 1000 minus 400 stores and returns 600.
        /// Nothing clamps the result, so an allowed total above the document total gives a negative
        /// value.
        /// </summary>
        public decimal SetDocTotalToAllow()
        {
            return DocTotalToAllow = RentMeasurementDocTotal - DocTotalAllowed;
        }

        /// <summary>
        /// Recomputes both release totals from ProductsBeneficiaries. Beneficiaries with status
        /// Allowed or Provisioned count as released, and any other status stays in DocTotalToAllow.
        /// Example: RentTotal 300 Allowed, 200 Provisioned and 500 WaitingRelease, with
        /// RentMeasurementDocTotal 1000, gives DocTotalAllowed 500 and DocTotalToAllow 500.
        /// </summary>
        public void SetAllowedValues()
        {
            // Where is deferred, so the filter runs only when Sum enumerates it on the next line.
            var productBeneficiaries = ProductsBeneficiaries.Where(c => c.IsStatusAllowed() || c.IsStatusProvisioned());
            DocTotalAllowed = productBeneficiaries.Sum(c => c.RentTotal);
            // Must follow the DocTotalAllowed assignment, because SetDocTotalToAllow reads it. The
            // returned value is discarded because it is already stored in DocTotalToAllow.
            _ = SetDocTotalToAllow();
        }

        /// <summary>
        /// Both getters return the stored DocTotalToAllow without recomputing it. They reflect the
        /// last SetAllowedValues or SetDocTotalToAllow call, or a value assigned directly to the
        /// property.
        /// </summary>
        public decimal GetDocumentTotal() => DocTotalToAllow;
        public decimal GetDocTotalToAllow() => DocTotalToAllow;
    }
}
