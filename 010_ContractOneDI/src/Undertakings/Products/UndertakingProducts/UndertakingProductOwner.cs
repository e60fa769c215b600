/*
 * Maps one owner of an undertaking product within a period and manages that owner's beneficiary
 * rows as child lines. The before-add and before-update events run Validate, which requires an
 * owner code, a product share in (0, 100] and a rent share in [0, 100]. After an add, every
 * in-memory beneficiary gets the new owner Id and is saved through SaveLines. After an update,
 * only beneficiaries in the Added state get the Id before all are saved. Before a remove,
 * beneficiaries are reloaded from the database by owner Id, marked Removed and saved, so the
 * children go with their owner.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProductOwner : TableAdapter
    {
        #region Definition

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingProductOwner");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string UndertakingProductPeriodId = "UndertakingProductPeriodId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string PercentageParticipationProduct = "PercentageParticipationProduct";
            public static readonly string PercentageParticipationRent = "PercentageParticipationRent";
            public static readonly string UndertakingProductId = "UndertakingProductId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string UndertakingProductPeriodId = "Período".i18n();
            public static readonly string CardCode = "Cód Proprietário".i18n();
            public static readonly string CardName = "Nome Proprietário".i18n();
            public static readonly string PercentageParticipationProduct = "% Part. Imóvel".i18n();
            public static readonly string PercentageParticipationRent = "% Part. Aluguel".i18n();
            public static readonly string UndertakingProductId = "UndertakingProductId";
        }

        #endregion

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_UndertakingProductPeriodId = new TableAdapterField(FieldsName.UndertakingProductPeriodId, FieldsDescription.UndertakingProductPeriodId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_PercentageParticipationProduct = new TableAdapterField(FieldsName.PercentageParticipationProduct, FieldsDescription.PercentageParticipationProduct, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PercentageParticipationRent = new TableAdapterField(FieldsName.PercentageParticipationRent, FieldsDescription.PercentageParticipationRent, DbType.Decimal, 18, 6);

        #region Attributes
        /// <summary>
        /// Child lines saved through SaveLines in the after-add and after-update handlers; the
        /// constructor starts it empty, and FillBeneficiaries replaces it with the rows stored for
        /// this owner.
        /// </summary>
        public List<UndertakingProductBeneficiary> Beneficiaries { get; set; }
        public UndertakingProductOwner OnwerRef { get; set; }
        public int TempId { get; set; }
        public int ProductTempId { get; set; }
        public DateTime EffectiveDateInitialTemp { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int UndertakingProductPeriodId
        {
            get { return m_UndertakingProductPeriodId.GetInt32(); }
            set { m_UndertakingProductPeriodId.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        public decimal PercentageParticipationProduct
        {
            get { return m_PercentageParticipationProduct.GetDecimal(); }
            set { m_PercentageParticipationProduct.Value = value; }
        }

        public decimal PercentageParticipationRent
        {
            get { return m_PercentageParticipationRent.GetDecimal(); }
            set { m_PercentageParticipationRent.Value = value; }
        }
        #endregion

        /// <summary>
        /// Creates the Beneficiaries list before wiring the handlers, since the after-add and
        /// after-update handlers iterate it.
        /// </summary>
        public UndertakingProductOwner()
            : base(Definition.TableName, true)
        {
            Beneficiaries = new List<UndertakingProductBeneficiary>();
            OnBeforeAdd += UndertakingProductOwner_OnBeforeAdd;
            OnBeforeUpdate += UndertakingProductOwner_OnBeforeUpdate;
            OnBeforeRemove += UndertakingProductOwner_OnBeforeRemove;
            OnAfterAdd += UndertakingProductOwner_OnAfterAdd;
            OnAfterUpdate += UndertakingProductOwner_OnAfterUpdate;
        }

        /// <summary>
        /// Runs the default constructor first so the list and handlers exist, then copies the given
        /// owner with CopyBy.
        /// </summary>
        public UndertakingProductOwner(UndertakingProductOwner undertakingProductOwner)
            : this()
        {
            CopyBy(undertakingProductOwner);
        }

        private void UndertakingProductOwner_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void UndertakingProductOwner_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// The list is reloaded from the database rather than taken from memory, so every stored
        /// beneficiary of this owner is marked Removed and saved, whatever the list held before.
        /// </summary>
        private void UndertakingProductOwner_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillBeneficiaries();            
            Beneficiaries.ForEach(beneficiary => beneficiary.StateRecord = eState.Removed);
            SaveLines(Beneficiaries);            
        }

        /// <summary>
        /// Runs after the owner is added, so the Id read here is copied into each beneficiary's
        /// owner link before the lines are saved.
        /// </summary>
        private void UndertakingProductOwner_OnAfterAdd(object sender, TableAdapterEventArgs e)
        { 
            Beneficiaries.ForEach(beneficiary => beneficiary.UndertakingUnitOwnerId = Id);
            SaveLines(Beneficiaries);
        }

        /// <summary>
        /// Only beneficiaries in the Added state receive the owner Id; existing lines keep the link
        /// they already have, and then all lines are saved.
        /// </summary>
        private void UndertakingProductOwner_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Beneficiaries.Where(beneficiary => eState.Added.Equals(beneficiary.StateRecord)).ToList().ForEach(beneficiary => beneficiary.UndertakingUnitOwnerId = Id);
            SaveLines(Beneficiaries);            
        }

        #region Methods
        /// <summary>
        /// The product share must lie in (0, 100] while the rent share may be zero: an owner with
        /// 50 of the product and 0 of the rent passes, but 0 of the product fails.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(CardCode))
                throw new Exception("Proprietário não informado".i18n());

            if (PercentageParticipationProduct <= Decimal.Zero || PercentageParticipationProduct > 100)
                throw new Exception("Percentual do proprietário {0} no produto é inválido".i18n(CardName));

            if (PercentageParticipationRent < Decimal.Zero || PercentageParticipationRent > 100)
                throw new Exception("Percentual do proprietário {0} no aluguel é inválido".i18n(CardName));
        }

        /// <summary>
        /// Queries beneficiaries whose UndertakingProductOwnerId column equals this owner's Id and
        /// replaces the whole list, dropping any in-memory lines not yet saved.
        /// </summary>
        public void FillBeneficiaries()
        {
            Beneficiaries = DBContractOne.GetAll<UndertakingProductBeneficiary>(new KeyValuePair<string, object>(UndertakingProductBeneficiary.FieldsName.UndertakingProductOwnerId, Id));
        }
        #endregion
    }
}
