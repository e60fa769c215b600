/*
 * Maps one row of a beneficiary provision's per-undertaking distribution onto a table through the
 * TableAdapter base, exposing each column as a typed property backed by a TableAdapterField. The
 * constructor wires the add and update events. Before an add, the row validates its required keys
 * and checks that DistributionValue equals the owners' participation summed over its Products.
 * Before an update, only the key validation runs. After either save, child products receive this
 * row's Id and BeneficiaryProvisionId, are passed to SaveLines and are then set to the Browser
 * state.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions
{
    public class BeneficiaryProvisionUndertaking : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the class's own name.
            /// </summary>
            public readonly static string TableName = Prefix.DefaultTableName("BeneficiaryProvisionUndertaking");
        }
        public struct FieldsName
        {
            public readonly static string Id = "Id";
            public readonly static string BeneficiaryProvisionId = "BeneficiaryProvisionId";
            public readonly static string BeneficiaryProvisionLineId = "BeneficiaryProvisionLineId";
            public readonly static string UndertakingId = "UndertakingId";
            public readonly static string UndertakingCode = "UndertakingCode";
            public readonly static string UndertakingName = "UndertakingName";
            public readonly static string DistributionPrct = "DistributionPrct";
            public readonly static string DistributionValue = "DistributionValue";
        }
        public struct FieldsDescription
        {
            public readonly static string Id = LanguageExtension.i18n("Código");
            public readonly static string BeneficiaryProvisionId = LanguageExtension.i18n("Provisão do Beneficiário");
            public readonly static string BeneficiaryProvisionLineId = LanguageExtension.i18n("Provisão do Benef. Linha");
            public readonly static string UndertakingId = LanguageExtension.i18n("Emp. Cód. Interno");
            public readonly static string UndertakingCode = LanguageExtension.i18n("Cód. Empreendimento");
            public readonly static string UndertakingName = LanguageExtension.i18n("Nome Empreendimento");
            public readonly static string DistributionPrct = LanguageExtension.i18n("% Para Distribuição");
            public readonly static string DistributionValue = LanguageExtension.i18n("Valor Para Distribuição");
        }

        /// <summary>
        /// Id is the only field built with the two extra boolean arguments; the other integer keys
        /// take just name, description and type.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_BeneficiaryProvisionId = new TableAdapterField(FieldsName.BeneficiaryProvisionId, FieldsDescription.BeneficiaryProvisionId, System.Data.DbType.Int32);
        readonly TableAdapterField m_BeneficiaryProvisionLineId = new TableAdapterField(FieldsName.BeneficiaryProvisionLineId, FieldsDescription.BeneficiaryProvisionLineId, System.Data.DbType.Int32);
        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, System.Data.DbType.Int32);
        /// <summary>
        /// Text fields are given only a length: 20 for the code and 100 for the name.
        /// </summary>
        readonly TableAdapterField m_UndertakingCode = new TableAdapterField(FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20);
        readonly TableAdapterField m_UndertakingName = new TableAdapterField(FieldsName.UndertakingName, FieldsDescription.UndertakingName, 100);
        /// <summary>
        /// Both distribution columns are decimals of precision 18 and scale 6, so values are stored
        /// to six decimal places.
        /// </summary>
        readonly TableAdapterField m_DistributionPrct = new TableAdapterField(FieldsName.DistributionPrct, FieldsDescription.DistributionPrct, System.Data.DbType.Decimal, 18, 6);
        readonly TableAdapterField m_DistributionValue = new TableAdapterField(FieldsName.DistributionValue, FieldsDescription.DistributionValue, System.Data.DbType.Decimal, 18, 6);

        public BeneficiaryProvisionUndertaking() : base(Definition.TableName, false)
        {
            OnBeforeAdd += BeneficiaryProvisionUndertaking_OnBeforeAdd;
            OnBeforeUpdate += BeneficiaryProvisionUndertaking_OnBeforeUpdate;
            OnAfterAdd += BeneficiaryProvisionUndertaking_OnAfterAdd;
            OnAfterUpdate += BeneficiaryProvisionUndertaking_OnAfterUpdate;
            // Products starts as an empty list, so a new row with no products sums to 0 in
            // ValidDistributionValue and must then have DistributionValue 0 to be added.
            Products = new List<BeneficiaryProvisionProduct>();
        }
        /// <summary>
        /// Chaining to this() wires the event handlers and creates an empty Products list before
        /// CopyBy runs.
        /// </summary>
        public BeneficiaryProvisionUndertaking(BeneficiaryProvisionUndertaking beneficiaryProvisionUndertaking) : this()
        {
            CopyBy(beneficiaryProvisionUndertaking);
        }

        #region Events

        /// <summary>
        /// Adds run both checks, while updates run only Validate, so the distribution total is not
        /// re-checked when an existing row is changed.
        /// </summary>
        private void BeneficiaryProvisionUndertaking_OnBeforeAdd(object? sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();
        }

        private void BeneficiaryProvisionUndertaking_OnBeforeUpdate(object? sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        /// <summary>
        /// This runs after the row is added, so it reads this record's Id at that point and copies
        /// it, with BeneficiaryProvisionId, onto every product before they are saved.
        /// </summary>
        private void BeneficiaryProvisionUndertaking_OnAfterAdd(object? sender, TableAdapterEventArgs e)
        {

            Products.ForEach(c =>
            {
                c.BeneficiaryProvisionUndertakingId = Id;
                c.BeneficiaryProvisionId = BeneficiaryProvisionId;
            });
            SaveLines(Products);
            // Products are set to Browser after saving, so a later update does not re-stamp them,
            // because that handler only touches products still in the Inserting state.
            Products.ForEach(c => c.StateRecord = eState.Browser);
        }
        private void BeneficiaryProvisionUndertaking_OnAfterUpdate(object? sender, TableAdapterEventArgs e)
        {

            // Only products in the Inserting state receive the parent keys, and existing products
            // keep theirs. The whole list, not just the new items, is still passed to SaveLines.
            Products
                .Where(c => c.StateRecord == eState.Inserting)
                .ToList()
                .ForEach(c =>
                {
                    c.BeneficiaryProvisionUndertakingId = Id;
                    c.BeneficiaryProvisionId = BeneficiaryProvisionId;
                });
            SaveLines(Products);
            Products.ForEach(c => c.StateRecord = eState.Browser);
        }

        #endregion

        public List<BeneficiaryProvisionProduct> Products { get; set; }
        /// <summary>
        /// Each property reads and writes through its field, and the getters convert the stored
        /// value with GetInt32, GetString or GetDecimal.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set { m_Id.Value = value; } }
        public int BeneficiaryProvisionId { get => m_BeneficiaryProvisionId.GetInt32(); set { m_BeneficiaryProvisionId.Value = value; } }
        public int BeneficiaryProvisionLineId { get => m_BeneficiaryProvisionLineId.GetInt32(); set { m_BeneficiaryProvisionLineId.Value = value; } }
        public int UndertakingId { get => m_UndertakingId.GetInt32(); set { m_UndertakingId.Value = value; } }
        public string UndertakingCode { get => m_UndertakingCode.GetString(); set { m_UndertakingCode.Value = value; } }
        public string UndertakingName { get => m_UndertakingName.GetString(); set { m_UndertakingName.Value = value; } }
        public decimal DistributionPrct { get => m_DistributionPrct.GetDecimal(); set { m_DistributionPrct.Value = value; } }
        public decimal DistributionValue { get => m_DistributionValue.GetDecimal(); set { m_DistributionValue.Value = value; } }

        #region Métodos Particulares

        public void Validate()
        {
            // Zero is treated as "not set" for each integer key, and the checks stop at the first
            // missing value.
            if (BeneficiaryProvisionId == 0) throw new Exception("Provisão do Beneficiário não informada");
            if (BeneficiaryProvisionLineId == 0) throw new Exception("Linha da provisão do beneficiário não informada");
            if (UndertakingId == 0) throw new Exception(LanguageExtension.i18n("Empreendimento não informado"));
            // Both a null and an empty undertaking code are rejected.
            if (string.IsNullOrEmpty(UndertakingCode)) throw new Exception(LanguageExtension.i18n("Código do empreendimento não informado."));
        }
        public void ValidDistributionValue()
        {
            // The total is a double sum over products and their owners, for example owners of 100
            // and 50.25 in one product and 49.75 in another give 200. Decimal equality is exact,
            // so a DistributionValue of 199.999999 against that total throws.
            var DistributionTotalValue = Products.Sum(p => p.Owners.Sum(b => b.ValueParticipation));
            if (DistributionValue != DistributionTotalValue)
                throw new Exception(LanguageExtension.i18n("Somatório a repassar aos proprietários é diferente do valor para distribuição do empreendimento."));
        }

        #endregion
    }
}
