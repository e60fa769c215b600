/*
 * Holds one condominium measurement row, along with its contract and business-place columns, and
 * works out how much of its total is still to be released. Each column is a TableAdapterField
 * built from a FieldsName key, a FieldsDescription label and a type, and the public properties
 * only wrap those fields, so the fields are the sole storage. ProductsOwners carries the per-owner
 * rows. SetAllowedValues sums the DocTotal of owners in Allowed or Provisioned status into
 * DocTotalAllowed, then calls SetDocTotalToAllow, which subtracts that sum from
 * CondominiumMeasurementDocTotal. GetDocumentTotal and GetDocTotalToAllow only read the stored
 * DocTotalToAllow, so one of the Set methods must run after totals or owners change.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels
{
    /// <summary>
    /// Inherits TableAdapter and serves both IDocumentTotal and IDocumentTotalToAllow. Both
    /// interfaces are answered from the same stored DocTotalToAllow, so a caller sees the same
    /// number whichever interface it uses.
    /// </summary>
    public class CondominiumMeasurementPartial : TableAdapter, IDocumentTotal, IDocumentTotalToAllow
    {
        /// <summary>
        /// Create has an empty body and no base call, so calling Create on this type runs nothing;
        /// the columns come from the field initializers below instead.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Each key string equals its member name, and the field declarations below pass these
        /// keys. Renaming a member without renaming its string leaves the two out of step.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string CondominiumMeasurementId = "CondominiumMeasurementId";
            public static readonly string CondominiumMeasurementContractId = "CondominiumMeasurementContractId";
            public static readonly string CondominiumMeasurementClassificationProvisionType = "CondominiumMeasurementClassificationProvisionType";
            public static readonly string CondominiumMeasurementMeasurementId = "CondominiumMeasurementMeasurementId";
            public static readonly string CondominiumMeasurementCompanyId = "CondominiumMeasurementCompanyId";
            public static readonly string CondominiumMeasurementReferenceDateInitial = "CondominiumMeasurementReferenceDateInitial";
            public static readonly string CondominiumMeasurementReferenceDateFinal = "CondominiumMeasurementReferenceDateFinal";
            public static readonly string CondominiumMeasurementDueDate = "CondominiumMeasurementDueDate";
            public static readonly string CondominiumMeasurementDocTotal = "CondominiumMeasurementDocTotal";
            public static readonly string CondominiumMeasurementStatus = "CondominiumMeasurementStatus";
            public static readonly string ContractCardCode = "ContractCardCode";
            public static readonly string ContractCardName = "ContractCardName";
            public static readonly string ContractAlternateNumber = "ContractAlternateNumber";
            public static readonly string ContractClassificationId = "ContractClassificationId";
            public static readonly string ContractProjectId = "ContractProjectId";
            public static readonly string ContractPaymentMethod = "ContractPaymentMethod";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string DocTotalAllowed = "DocTotalAllowed";
            public static readonly string DocTotalToAllow = "DocTotalToAllow";
            public static readonly string CalcFactorDistAllowed = "CalcFactorDistAllowed";
            public static readonly string CalcFactorDistToAllow = "CalcFactorDistToAllow";
        }

        /// <summary>
        /// These are static readonly fields, so each .i18n() call runs once, when the struct's
        /// statics are first touched, and not once per instance.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string CondominiumMeasurementId = "Med. de Cond.".i18n();
            public static readonly string CondominiumMeasurementContractId = "Contrato".i18n();
            public static readonly string CondominiumMeasurementClassificationProvisionType = "Tipo de fat. (Dist.)".i18n();
            public static readonly string CondominiumMeasurementMeasurementId = "Medição".i18n();
            public static readonly string CondominiumMeasurementCompanyId = "Empresa".i18n();
            public static readonly string CondominiumMeasurementReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string CondominiumMeasurementReferenceDateFinal = "Referência Final".i18n();
            public static readonly string CondominiumMeasurementDueDate = "Vencimento".i18n();
            public static readonly string CondominiumMeasurementDocTotal = "Total Dist. de Medição".i18n();
            public static readonly string CondominiumMeasurementStatus = "Status Dist. de Medição".i18n();
            public static readonly string ContractCardCode = "Código Parceiro".i18n();
            public static readonly string ContractCardName = "Nome Parceiro".i18n();
            public static readonly string ContractAlternateNumber = "Nº Alternativo".i18n();
            public static readonly string ContractClassificationId = "Classificação".i18n();
            public static readonly string ContractProjectId = "Projeto".i18n();
            public static readonly string ContractPaymentMethod = "Forma de Pagamento".i18n();
            public static readonly string BusinessPlaceId = "Código da Filial".i18n();
            public static readonly string BusinessPlaceName = "Nome da Filial".i18n();
            public static readonly string DocTotalAllowed = "Total Liberado".i18n();
            public static readonly string DocTotalToAllow = "Total p/ Liberação".i18n();
            public static readonly string CalcFactorDistAllowed = "Fator de Cálculo Liberado".i18n();
            public static readonly string CalcFactorDistToAllow = "Fator de Cálculo p/ Liberar".i18n();
        }

        /// <summary>
        /// Every property below reads through a Get method on one of these fields and writes to its
        /// Value. Changing a field's DbType here therefore also changes what the matching getter
        /// reads.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementId = new(FieldsName.CondominiumMeasurementId, FieldsDescription.CondominiumMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementContractId = new(FieldsName.CondominiumMeasurementContractId, FieldsDescription.CondominiumMeasurementContractId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementClassificationProvisionType = new(FieldsName.CondominiumMeasurementClassificationProvisionType, FieldsDescription.CondominiumMeasurementClassificationProvisionType, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementMeasurementId = new(FieldsName.CondominiumMeasurementMeasurementId, FieldsDescription.CondominiumMeasurementMeasurementId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementCompanyId = new(FieldsName.CondominiumMeasurementCompanyId, FieldsDescription.CondominiumMeasurementCompanyId, DbType.Int32);
        private readonly TableAdapterField m_CondominiumMeasurementReferenceDateInitial = new(FieldsName.CondominiumMeasurementReferenceDateInitial, FieldsDescription.CondominiumMeasurementReferenceDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_CondominiumMeasurementReferenceDateFinal = new(FieldsName.CondominiumMeasurementReferenceDateFinal, FieldsDescription.CondominiumMeasurementReferenceDateFinal, DbType.DateTime);
        /// <summary>
        /// The due date is declared as DbType.Date, a date without time, while both reference dates
        /// use DbType.DateTime. All three are still exposed as DateTime properties.
        /// </summary>
        private readonly TableAdapterField m_CondominiumMeasurementDueDate = new(FieldsName.CondominiumMeasurementDueDate, FieldsDescription.CondominiumMeasurementDueDate, DbType.Date);
        private readonly TableAdapterField m_CondominiumMeasurementDocTotal = new(FieldsName.CondominiumMeasurementDocTotal, FieldsDescription.CondominiumMeasurementDocTotal, DbType.Decimal);
        private readonly TableAdapterField m_CondominiumMeasurementStatus = new(FieldsName.CondominiumMeasurementStatus, FieldsDescription.CondominiumMeasurementStatus, DbType.Int32);

        /// <summary>
        /// The contract and business-place text columns pass a number where the other fields pass a
        /// DbType. Their properties read them with GetString, except ContractClassificationId,
        /// which is read with GetInt32.
        /// </summary>
        private readonly TableAdapterField m_ContractCardCode = new(FieldsName.ContractCardCode, FieldsDescription.ContractCardCode, 20);
        private readonly TableAdapterField m_ContractCardName = new(FieldsName.ContractCardName, FieldsDescription.ContractCardName, 200);
        private readonly TableAdapterField m_ContractAlternateNumber = new(FieldsName.ContractAlternateNumber, FieldsDescription.ContractAlternateNumber, 100);
        private readonly TableAdapterField m_ContractClassificationId = new(FieldsName.ContractClassificationId, FieldsDescription.ContractClassificationId, 100);
        private readonly TableAdapterField m_ContractProjectId = new(FieldsName.ContractProjectId, FieldsDescription.ContractProjectId, 20);
        private readonly TableAdapterField m_ContractPaymentMethod = new(FieldsName.ContractPaymentMethod, FieldsDescription.ContractPaymentMethod, 15);
        private readonly TableAdapterField m_BusinessPlaceId = new(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly TableAdapterField m_DocTotalAllowed = new(FieldsName.DocTotalAllowed, FieldsDescription.DocTotalAllowed, DbType.Decimal);
        private readonly TableAdapterField m_DocTotalToAllow = new(FieldsName.DocTotalToAllow, FieldsDescription.DocTotalToAllow, DbType.Decimal);
        private readonly TableAdapterField m_CalcFactorDistAllowed = new(FieldsName.CalcFactorDistAllowed, FieldsDescription.CalcFactorDistAllowed, DbType.Decimal);
        private readonly TableAdapterField m_CalcFactorDistToAllow = new(FieldsName.CalcFactorDistToAllow, FieldsDescription.CalcFactorDistToAllow, DbType.Decimal);

        /// <summary>
        /// The list has a public setter, so it can be replaced. SetAllowedValues reads whatever
        /// list is here when it runs; a null list makes the LINQ Where call throw
        /// ArgumentNullException.
        /// </summary>
        public List<CondominiumMeasurementProductOwner> ProductsOwners { get; set; }

        /// <summary>
        /// Starts ProductsOwners empty so SetAllowedValues can run before any owners are added.
        /// With no owners, DocTotalAllowed becomes 0 and the whole document total is left to allow.
        /// </summary>
        public CondominiumMeasurementPartial()
        {
            ProductsOwners = new List<CondominiumMeasurementProductOwner>();
        }

        public int CondominiumMeasurementId { get => m_CondominiumMeasurementId.GetInt32(); set => m_CondominiumMeasurementId.Value = value; }
        public int CondominiumMeasurementContractId { get => m_CondominiumMeasurementContractId.GetInt32(); set => m_CondominiumMeasurementContractId.Value = value; }
        public int CondominiumMeasurementClassificationProvisionType { get => m_CondominiumMeasurementClassificationProvisionType.GetInt32(); set => m_CondominiumMeasurementClassificationProvisionType.Value = value; }
        /// <summary>
        /// A second view of the same stored integer. Reading casts it to
        /// ClassificationProvisionTypeEnum without checking that the value is defined, and writing
        /// stores the enum's int back into the same field.
        /// </summary>
        public ClassificationProvisionTypeEnum CondominiumMsrClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)CondominiumMeasurementClassificationProvisionType; set => CondominiumMeasurementClassificationProvisionType = (int)value; }
        public int CondominiumMeasurementMeasurementId { get => m_CondominiumMeasurementMeasurementId.GetInt32(); set => m_CondominiumMeasurementMeasurementId.Value = value; }
        public int CondominiumMeasurementCompanyId { get => m_CondominiumMeasurementCompanyId.GetInt32(); set => m_CondominiumMeasurementCompanyId.Value = value; }
        public DateTime CondominiumMeasurementReferenceDateInitial { get => m_CondominiumMeasurementReferenceDateInitial.GetDateTime(); set => m_CondominiumMeasurementReferenceDateInitial.Value = value; }
        public DateTime CondominiumMeasurementReferenceDateFinal { get => m_CondominiumMeasurementReferenceDateFinal.GetDateTime(); set => m_CondominiumMeasurementReferenceDateFinal.Value = value; }
        public DateTime CondominiumMeasurementDueDate { get => m_CondominiumMeasurementDueDate.GetDateTime(); set => m_CondominiumMeasurementDueDate.Value = value; }
        public decimal CondominiumMeasurementDocTotal { get => m_CondominiumMeasurementDocTotal.GetDecimal(); set => m_CondominiumMeasurementDocTotal.Value = value; }
        public int CondominiumMeasurementStatus { get => m_CondominiumMeasurementStatus.GetInt32(); set => m_CondominiumMeasurementStatus.Value = value; }
        /// <summary>
        /// Like the provision-type view, this casts the stored status integer with no range check.
        /// Setting either this property or CondominiumMeasurementStatus changes the one underlying
        /// field.
        /// </summary>
        public CondominiumMeasurementStatusEnum CondominiumMeasurementStatusEnum { get => (CondominiumMeasurementStatusEnum)CondominiumMeasurementStatus; set => CondominiumMeasurementStatus = (int)value; }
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
        /// Stores and returns the document total minus the amount already allowed. For example, a
        /// total of 1000 with 600 allowed stores 400. Nothing clamps the result, so an allowed sum
        /// above the total gives a negative value.
        /// </summary>
        public decimal SetDocTotalToAllow()
        {
            return DocTotalToAllow = (CondominiumMeasurementDocTotal - DocTotalAllowed);
        }

        /// <summary>
        /// Recomputes both derived totals from ProductsOwners in one pass. Call it after owners or
        /// their statuses change; the getters below do not recompute anything.
        /// </summary>
        public void SetAllowedValues()
        {
            // Only owners whose status is Allowed or Provisioned count as released. Owners in
            // None, WaitingRelease or any other status are left out.
            var condominiumProductowners = ProductsOwners
                .Where(c => c.IsStatusAllowed() || c.IsStatusProvisioned());

            // Enumerable.Sum over an empty selection yields 0. For example, owner DocTotals of 300
            // Allowed, 200 Provisioned and 500 WaitingRelease give 500.
            DocTotalAllowed = condominiumProductowners.Sum(c => c.DocTotal);

            // Must follow the assignment above, because SetDocTotalToAllow reads DocTotalAllowed.
            // With a document total of 1000 and the 500 from the example, DocTotalToAllow becomes
            // 500.
            SetDocTotalToAllow();
        }

        /// <summary>
        /// Both interface methods return the last value stored by SetDocTotalToAllow. A later
        /// change to CondominiumMeasurementDocTotal or to the owners is not reflected until a Set
        /// method runs again.
        /// </summary>
        public decimal GetDocumentTotal() => DocTotalToAllow;
        public decimal GetDocTotalToAllow() => DocTotalToAllow;
    }
}
