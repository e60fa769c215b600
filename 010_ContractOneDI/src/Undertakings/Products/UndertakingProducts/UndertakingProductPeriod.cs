/*
 * Maps one stored product period, with start and end dates and a status, and keeps that period's
 * owner rows in step with it. Hooks wired in the constructor run Validate and set the server date
 * before an add or update. Before a remove they cascade removal to owners loaded from the
 * database. After an add or update they give owners the period's Id, save them and hand the period
 * to UndertakingProductPeriodService. Validate chains the date, duplicate-owner and percentage
 * checks and then the service check, while the Check methods are not called from this class. The
 * add and update paths use whatever Owners list is in memory, so the caller fills or sets it
 * first.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Extentions;
using ContractOne.DI.Undertakings.Products.UndertakingProducts.Services;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using PrefixApp = ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    /// <summary>
    /// Each instance is one row of the table named in Definition; the TableAdapterField members
    /// hold the column values and the properties below read and write through them.
    /// </summary>
    [DescriptionAttribute("Vigência da propriedade")]
    public class UndertakingProductPeriod : TableAdapter
    {
        #region Definição

        public struct Definition
        {
            /// <summary>
            /// The stored name comes from PrefixApp.DefaultTableName applied to the class name,
            /// computed once when the struct's statics are first used.
            /// </summary>
            public static readonly string TableName = PrefixApp.DefaultTableName("UndertakingProductPeriod");
        }

        #endregion

        #region Campos da tabela

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ProductId = "ProductId";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UpdateDate = "UpdateDate";
            public static readonly string EffectiveDateInitial = "EffectiveDateInitial";
            public static readonly string EffectiveDateFinal = "EffectiveDateFinal";
            public static readonly string PeriodIdRef = "PeriodIdRef";
            public static readonly string Status = "Status";
            /// <summary>
            /// Period has a name and a description but no TableAdapterField, because its value
            /// comes from the computed Period property below.
            /// </summary>
            public static readonly string Period = "Period";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Each description goes through i18n once, when these statics initialize, and that
            /// result is kept for the life of the process.
            /// </summary>
            public static readonly string Id = "Id".i18n();
            public static readonly string ProductId = "Código Produto".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string UpdateDate = "Data de Atualização".i18n();
            public static readonly string EffectiveDateInitial = "Vigência Inicial".i18n();
            public static readonly string EffectiveDateFinal = "Vigência Final".i18n();
            public static readonly string PeriodIdRef = "Cód. do Período de Referência".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string Period = "Período".i18n();
        }

        /// <summary>
        /// Only Id takes the extra arguments 11, 0, true, true; every other column here uses the
        /// name, description and DbType overload.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_UpdateDate = new TableAdapterField(FieldsName.UpdateDate, FieldsDescription.UpdateDate, DbType.DateTime);
        private readonly TableAdapterField m_EffectiveDateInitial = new TableAdapterField(FieldsName.EffectiveDateInitial, FieldsDescription.EffectiveDateInitial, DbType.DateTime);
        private readonly TableAdapterField m_EffectiveDateFinal = new TableAdapterField(FieldsName.EffectiveDateFinal, FieldsDescription.EffectiveDateFinal, DbType.DateTime);
        private readonly TableAdapterField m_PeriodIdRef = new TableAdapterField(FieldsName.PeriodIdRef, FieldsDescription.PeriodIdRef, DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        #endregion

        #region Atributos

        /// <summary>
        /// PeriodRef is a plain property with no TableAdapterField behind it, and nothing in this
        /// class sets or reads it.
        /// </summary>
        public UndertakingProductPeriod PeriodRef { get; set; }
        /// <summary>
        /// The after-add and after-update hooks stamp this list with this Id and save it;
        /// FillOwners replaces it with the stored rows.
        /// </summary>
        public List<UndertakingProductOwner> Owners { get; set; }

        #endregion

        #region Construtor

        public UndertakingProductPeriod() : base(Definition.TableName, true)
        {
            #region Controla Linhas

            // Starting with an empty list lets the hooks and Validate call ForEach, Where and
            // NotDeleteds on Owners without a null check.
            this.Owners = new List<UndertakingProductOwner>();

            #endregion

            #region Eventos TableAdapter


            this.OnBeforeAdd += new TableAdapterEventHandler(UndertakingProductPeriod_OnBeforeAdd);
            this.OnBeforeUpdate += new TableAdapterEventHandler(UndertakingProductPeriod_OnBeforeUpdate);
            this.OnBeforeRemove += new TableAdapterEventHandler(UndertakingProductPeriod_OnBeforeRemove);

            // There is no after-remove hook; owner removal is done in the before-remove hook
            // instead.
            this.OnAfterAdd += new TableAdapterEventHandler(UndertakingProductPeriod_OnAfterAdd);
            this.OnAfterUpdate += new TableAdapterEventHandler(UndertakingProductPeriod_OnAfterUpdate);

            #endregion

            // Runs after the hooks are attached, so a new instance starts with Status set to
            // Active unless later code changes it.
            this.SetActive();
        }

        public UndertakingProductPeriod(UndertakingProductPeriod undertakingProductPeriod) : this()
        {
            // this() runs first, so the copy gets the hooks and the Active default, then CopyBy
            // takes values from the source.
            this.CopyBy(undertakingProductPeriod);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Valida as regras de negócio para adicionar a propriedade do produto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UndertakingProductPeriod_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Validate runs before the date is set, so a rule failure throws out of the hook with
            // CreateDate left as it was.
            this.Validate();
            this.CreateDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Valida as regras de negócio para atualizar a propriedade do produto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UndertakingProductPeriod_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
            // Only UpdateDate is set on this path; CreateDate keeps whatever value it already
            // held.
            this.UpdateDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Valida as regras de negócio para remover a propriedade do produto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UndertakingProductPeriod_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            // Reloads owners from the database by this Id and discards the in-memory list, so
            // stored owners the caller never loaded are removed too.
            FillOwners();
            // Every owner is marked Removed and SaveLines applies that state, all before the
            // period row itself is removed.
            Owners.ForEach(c => c.StateRecord = eState.Removed);
            this.SaveLines(Owners);
        }

        /// <summary>
        /// Ações a ser executada depois de adicionar a propriedade do produto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UndertakingProductPeriod_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            IUndertakingProductPeriodService periodService = new UndertakingProductPeriodService();

            // Reads this.Id after the add has run and points every owner in the list at it,
            // whatever its state, before SaveLines writes them.
            Owners.ForEach(c => c.UndertakingProductPeriodId = this.Id);
            SaveLines(Owners);

            // Called only after the owners are saved, with this period as the argument.
            periodService.SetEffectiveDateEndInLastPeriod(this);
        }

        /// <summary>
        /// Ações a ser executada depois de atualizar a propriedade do produto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UndertakingProductPeriod_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            IUndertakingProductPeriodService periodService = new UndertakingProductPeriodService();

            // Only owners in Created state get the period Id here, since owners loaded through
            // FillOwners were fetched by it; all owners, Removed ones included, still go to
            // SaveLines.
            Owners.Where(c => eState.Created.Equals(c.StateRecord))
                                             .ToList()
                                             .ForEach(c => c.UndertakingProductPeriodId = this.Id);

            SaveLines(Owners);

            periodService.SetEffectiveDateEndInLastPeriod(this);
        }

        #endregion

        #region Getters e Setters

        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public int ProductId
        {
            get { return this.m_ProductId.GetInt32(); }
            set { this.m_ProductId.Value = value; }
        }

        public DateTime CreateDate
        {
            get { return this.m_CreateDate.GetDateTime(); }
            set { this.m_CreateDate.Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate.GetDateTime(); }
            set { this.m_UpdateDate.Value = value; }
        }

        public DateTime EffectiveDateInitial
        {
            get { return this.m_EffectiveDateInitial.GetDateTime(); }
            set { this.m_EffectiveDateInitial.Value = value; }
        }

        public DateTime EffectiveDateFinal
        {
            get { return this.m_EffectiveDateFinal.GetDateTime(); }
            set { this.m_EffectiveDateFinal.Value = value; }
        }

        public int PeriodIdRef
        {
            get { return this.m_PeriodIdRef.GetInt32(); }
            set { this.m_PeriodIdRef.Value = value; }
        }

        public int Status
        {
            get { return this.m_Status.GetInt32(); }
            set { this.m_Status.Value = value; }
        }

        /// <summary>
        /// Casts the stored int straight to the enum, so an int with no matching member comes back
        /// as an unnamed enum value rather than being rejected.
        /// </summary>
        public UndertakingProductPeriodStatusEnum StatusEnum
        {
            get { return (UndertakingProductPeriodStatusEnum)this.Status; }
            set { this.Status = (int)value; }
        }

        /// <summary>
        /// Both dates are formatted as dd/MM/yyyy before going into the i18n template, so the time
        /// of day is not shown.
        /// </summary>
        public string Period => "De {0} até {1}".i18n($"{EffectiveDateInitial:dd/MM/yyyy}", $"{EffectiveDateFinal:dd/MM/yyyy}");

        #endregion

        #region Métodos

        /// <summary>
        /// Valida requisitos para salvar o período do produto por proprietário
        /// </summary>
        public void Validate()
        {
            IUndertakingProductPeriodService undertakingProductPeriodService = new UndertakingProductPeriodService();

            // Checks run in this order and the first failure throws, so a date error hides owner
            // errors, and the service check runs only when every other check passes.
            this.ValidEffectiveDates();
            // Owners marked deleted are left out of every owner check, so an owner being removed
            // cannot cause a duplicate or a percentage failure.
            List<UndertakingProductOwner> owners = Owners.NotDeleteds();
            this.ValidOwnerDuplication(owners);
            this.ValidParticipationProductTotal(owners);
            this.ValidParticipationRentTotal(owners);

            undertakingProductPeriodService.ValidIfExistEffectiveDateGreater(this);
        }

        /// <summary>
        /// Valida proprietário duplicado
        /// </summary>
        /// <param name="owners"></param>
        public void ValidOwnerDuplication(List<UndertakingProductOwner> owners)
        {
            // Groups by CardCode, so two owners with the same code fail even with different names,
            // and the message shows the first one's CardName; owners with a null CardCode share
            // one group and are reported as duplicates.
            foreach (IGrouping<string, UndertakingProductOwner> group in owners.GroupBy(c => c.CardCode))
                if (group.Count() > 1)
                    throw new Exception("O proprietário {0} está duplicado".i18n(group.FirstOrDefault().CardName));
        }

        /// <summary>
        /// A decimal constant, so the percentage totals are compared exactly, with no
        /// floating-point rounding.
        /// </summary>
        private const decimal ONE_HUNDRED = 100;

        /// <summary>
        /// Valida o percentual total de participação por proprietário
        /// </summary>
        /// <param name="owners"></param>
        public void ValidParticipationProductTotal(List<UndertakingProductOwner> owners)
        {
            // An empty owner list passes, so a period with no owners is accepted.
            if (!owners.Any())
                return;

            // Example: owners at 60 and 40 sum to 100 and pass, while three owners at 33.33 sum to
            // 99.99 and throw, since Equals needs exactly 100.
            decimal totalOwnerPercentage = owners.Sum(c => c.PercentageParticipationProduct);

            if (!totalOwnerPercentage.Equals(ONE_HUNDRED))
                throw new Exception("O percentual de participação no produto dos proprietário deve ser igual a 100".i18n());
        }

        /// <summary>
        /// Valida o percentual total de participação por beneficiário
        /// </summary>
        /// <param name="owners"></param>
        public void ValidParticipationRentTotal(List<UndertakingProductOwner> owners)
        {
            if (!owners.Any())
                return;

            foreach (var owner in owners)
            {
                // Only beneficiaries not marked deleted are tested and summed, so an owner whose
                // beneficiaries are all marked deleted is skipped.
                if (!owner.Beneficiaries.NotDeleteds().Any())
                    continue;

                // Example for one owner: beneficiaries at 50 and 50 pass, 50 and 45 throw, and the
                // message does not say which owner failed.
                decimal totalBeneficiaryPercentage = owner.Beneficiaries.NotDeleteds().Sum(c => c.PercentageParticipationRent);

                if (!totalBeneficiaryPercentage.Equals(ONE_HUNDRED))
                    throw new Exception("O percentual de participação dos beneficiários por proprietário deve ser igual a 100".i18n());
            }
        }

        /// <summary>
        /// Valida se a vigência inicial e final estão válidas
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void ValidEffectiveDates()
        {
            // DateTime.MinValue is treated as a missing start date.
            if (DateTime.MinValue.Equals(EffectiveDateInitial))
                throw new Exception("Vigência inicial não informada".i18n());

            // The order check is skipped when Verify.IsValidDate rejects the final date, and the
            // comparison includes the time of day.
            if (EffectiveDateInitial > EffectiveDateFinal && Verify.IsValidDate(EffectiveDateFinal))
                throw new Exception("Vigência inicial não pode ser superior à vigência final.".i18n());
        }

        /// <summary>
        /// Verifica se vigência inicial está no intervalo correto entre os outros períodos
        /// </summary>
        /// <param name="periods"></param>
        /// <exception cref="Exception"></exception>
        public void CheckIfExistOverlappedDate(IEnumerable<UndertakingProductPeriod> periods)
        {
            // Picks the earliest period whose start falls on a later calendar day than this one's,
            // so this period, or one starting the same day, is never picked.
            var undertakingProductPeriod = periods.OrderBy(c => c.EffectiveDateInitial)
                    .FirstOrDefault(c => c.EffectiveDateInitial.Date > EffectiveDateInitial.Date);

            // No period starts after this one, so there is nothing to check.
            if (undertakingProductPeriod == null)
                return;

            // AddDays throws ArgumentOutOfRangeException when EffectiveDateFinal is
            // DateTime.MaxValue.
            DateTime nextDayDateFinal = EffectiveDateFinal.AddDays(1);
            DateTime periodEffectiveDateInitial = undertakingProductPeriod.EffectiveDateInitial;

            // Needs an exact match, time of day included, even though the search above compared
            // dates only. Example: this period ends on the 10th at midnight, so the next must
            // start on the 11th at midnight; a start on the 12th, or at 08:00 on the 11th, throws.
            if (periodEffectiveDateInitial != nextDayDateFinal)
                throw new Exception("A vigência inicial do intervalo subsequente a data [{0}] deve ser igual ou superior a [{1}]"
                                        .i18n($"{EffectiveDateFinal:dd/MM/yyyy}", $"{nextDayDateFinal:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Verifica se a vigência final existe duplicada
        /// </summary>
        /// <param name="periods"></param>
        /// <exception cref="Exception"></exception>
        public void CheckIfExistDuplicateEndEffDate(IEnumerable<UndertakingProductPeriod> periods)
        {
            // One match is allowed, so a list that holds this period itself passes; a second
            // period with the identical end DateTime throws.
            if (periods.Count(c => c.EffectiveDateFinal == EffectiveDateFinal) > 1)
                throw new Exception("A vigência final [{0}] está duplicada e deve existir somente uma vez"
                                        .i18n($"{EffectiveDateFinal:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Verifica se a vigência inicial existe duplicada
        /// </summary>
        /// <param name="periods"></param>
        /// <exception cref="Exception"></exception>
        public void CheckIfExistDuplicateInitalEffDate(IEnumerable<UndertakingProductPeriod> periods)
        {
            // Same rule for the start date: exact DateTime equality, and more than one match
            // throws.
            if (periods.Count(c => c.EffectiveDateInitial == EffectiveDateInitial) > 1)
                throw new Exception("A vigência inicial [{0}] está duplicada e deve existir somente uma vez"
                                        .i18n($"{EffectiveDateInitial:dd/MM/yyyy}"));
        }

        /// <summary>
        /// Preenche lista de proprietários da propriedade do produto
        /// </summary>
        public void FillOwners()
        {
            // Replaces Owners with the stored rows whose UndertakingProductPeriodId equals this
            // Id, dropping any unsaved owners held in memory.
            this.Owners = DBContractOne.GetAll<UndertakingProductOwner>(
                new KeyValuePair<string, object>(UndertakingProductOwner.FieldsName.UndertakingProductPeriodId, this.Id));
        }

        public void FillAllLines()
        {
            FillOwners();

            // Owners must be loaded first, since beneficiaries are filled per owner.
            this.Owners.ForEach(c => c.FillBeneficiaries());
        }

        /// <summary>
        /// Each test compares StatusEnum, so an int stored outside the enum makes all three return
        /// false.
        /// </summary>
        public bool IsStatusNone() => UndertakingProductPeriodStatusEnum.None.Equals(this.StatusEnum);
        public bool IsStatusActive() => UndertakingProductPeriodStatusEnum.Active.Equals(this.StatusEnum);
        public bool IsStatusInactive() => UndertakingProductPeriodStatusEnum.Inactive.Equals(this.StatusEnum);

        /// <summary>
        /// Changes the field in memory only; nothing here writes it to the database.
        /// </summary>
        public void SetActive()
        {
            this.StatusEnum = UndertakingProductPeriodStatusEnum.Active;
        }
        public void SetInactive()
        {
            this.StatusEnum = UndertakingProductPeriodStatusEnum.Inactive;
        }

        #endregion
    }
}
