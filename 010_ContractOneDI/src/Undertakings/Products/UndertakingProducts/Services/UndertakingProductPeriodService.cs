/*
 * Manages the effective periods of an undertaking product. It queries the latest or active periods
 * for a product, closes and opens periods so that only one stays active, and copies a period with
 * its owners and beneficiaries into an editable working set. Each working copy keeps a reference
 * to its source record (PeriodRef, OnwerRef, BeneficiaryRef). SaveProductPeriod later follows
 * those references to write edited fields back onto the sources, and creates new database objects
 * where a copy has no source. Date checks run against the product's period list before that
 * write-back, and Active changes statuses inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using Obberel.DI;
namespace ContractOne.DI.Undertakings.Products.UndertakingProducts.Services
{
    public class UndertakingProductPeriodService : IUndertakingProductPeriodService
    {
        /// <summary>
        /// The conditional applies to the whole || test. The result is IsStatusActive() only when
        /// the product has no other period, or when this period starts on a later calendar day than
        /// the latest other one; otherwise it is false. Example: latest other starts day 10 and
        /// this starts day 10, so the result is false.
        /// </summary>
        public bool CanEditPeriod(UndertakingProductPeriod period)
        {
            var lastPeriod = GetLastPeriodInAtabase(period.Id, period.ProductId);
            return lastPeriod == null || period.EffectiveDateInitial.Date > lastPeriod.EffectiveDateInitial.Date ? period.IsStatusActive() : false;
        }
        /// <summary>
        /// Returns the product's period with the greatest EffectiveDateInitial, leaving out
        /// currentPeriodId, or null when there is none. Top = 1 with the descending order makes the
        /// query return only that row.
        /// </summary>
        public UndertakingProductPeriod GetLastPeriodInAtabase(int currentPeriodId, int productId)
        {
            var period = DBContractOne.CreateObject<UndertakingProductPeriod>();

            TableQuery query = new TableQuery(period, false);
            query.Top = 1;

            query.Where.Add(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.Id], eCondition.NotEqual, currentPeriodId));
            query.Where.Add(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.ProductId], productId));
            query.OrderBy.Add(new OrderBy(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.EffectiveDateInitial]), eOrder.Descending));

            var periods = period.FillCollection<UndertakingProductPeriod>(query);

            return periods.FirstOrDefault();
        }
        /// <summary>
        /// Works only on the given list: productId is not used, and the full DateTime, time
        /// included, decides the order. Returns null for an empty list.
        /// </summary>
        public UndertakingProductPeriod GetLastPeriodInAtabase(int productId, List<UndertakingProductPeriod> periods)
        {
            return periods.OrderByDescending(c => c.EffectiveDateInitial).FirstOrDefault();
        }
        /// <summary>
        /// Finds every other Active period of the same product, so that Active can leave only the
        /// newly activated period active.
        /// </summary>
        private List<UndertakingProductPeriod> GetPeriodsToInactive(UndertakingProductPeriod periodActived)
        {
            var period = DBContractOne.CreateObject<UndertakingProductPeriod>();

            TableQuery query = new TableQuery(period, false);

            query.Where.Add(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.ProductId], periodActived.ProductId));
            query.Where.Add(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.Status], UndertakingProductPeriodStatusEnum.Active));
            query.Where.Add(new QueryParam(period.Collumns[UndertakingProductPeriod.FieldsName.Id], eCondition.NotEqual, periodActived.Id));

            return period.FillCollection<UndertakingProductPeriod>(query);
        }
        /// <summary>
        /// Rejects a period whose start day is on or before the latest other period's start day.
        /// Example: latest on day 10 and this one on day 10 throws, while day 11 passes. A period
        /// whose PeriodIdRef already points at that latest period is let through.
        /// </summary>
        public void ValidIfExistEffectiveDateGreater(UndertakingProductPeriod period)
        {
            var lastPeriod = GetLastPeriodInAtabase(period.Id, period.ProductId);
            if (lastPeriod == null) return;
            else if (period.PeriodIdRef.Equals(lastPeriod.Id)) return;

            else if (period.EffectiveDateInitial.Date <= lastPeriod.EffectiveDateInitial.Date)
                throw new Exception($"Já existe vigência maior ou igual a data {period.EffectiveDateInitial.Date:dd/MM/yyyy}");
        }
        /// <summary>
        /// Closes the latest other period when it does not start after this one. Its end becomes
        /// the day before this start (start day 15 gives end day 14), it is linked to this period
        /// through PeriodIdRef, set inactive, and updated at once, outside any transaction of this
        /// class.
        /// </summary>
        public void SetEffectiveDateEndInLastPeriod(UndertakingProductPeriod period)
        {
            var lastPeriod = GetLastPeriodInAtabase(period.Id, period.ProductId);
            if (lastPeriod == null || lastPeriod.EffectiveDateInitial > period.EffectiveDateInitial) return;

            lastPeriod.EffectiveDateFinal = period.EffectiveDateInitial.AddDays(-1);
            lastPeriod.PeriodIdRef = period.Id;
            lastPeriod.SetInactive();
            lastPeriod.SetModifyState();
            lastPeriod.Update();
        }
        /// <summary>
        /// Builds an editable working copy. PeriodRef points back at the source, so
        /// SaveProductPeriod writes changes onto it instead of creating a new record.
        /// </summary>
        public UndertakingProductPeriod CreateProductPeriodBy(UndertakingProductPeriod period)
        {
            UndertakingProductPeriod newPeriod = new UndertakingProductPeriod(period);
            newPeriod.PeriodRef = period;

            var ownersCopy = CreateProductOwnersBy(period);
            newPeriod.Owners.AddRange(ownersCopy);

            return newPeriod;
        }
        /// <summary>
        /// Owners marked Deleted are left out of the copy. Each copy carries OnwerRef to its
        /// source, together with copies of its own beneficiaries.
        /// </summary>
        private List<UndertakingProductOwner> CreateProductOwnersBy(UndertakingProductPeriod period)
        {
            var owners = new List<UndertakingProductOwner>();

            foreach (var owner in period.Owners)
            {
                if (Verify.IsEqualStateRecord(owner, Obberel.DI.eState.Deleted))
                    continue;

                UndertakingProductOwner newOwner = new UndertakingProductOwner(owner);
                newOwner.OnwerRef = owner;

                var beneficiariesCopy = CreateProductBeneficiariesBy(owner);
                newOwner.Beneficiaries.AddRange(beneficiariesCopy);

                owners.Add(newOwner);
            }
            return owners;
        }

        /// <summary>
        /// Same pattern one level down: Deleted beneficiaries are skipped, and each copy keeps
        /// BeneficiaryRef to its source.
        /// </summary>
        private List<UndertakingProductBeneficiary> CreateProductBeneficiariesBy(UndertakingProductOwner owner)
        {
            var beneficiaries = new List<UndertakingProductBeneficiary>();

            foreach (var beneficiary in owner.Beneficiaries)
            {
                if (Verify.IsEqualStateRecord(beneficiary, Obberel.DI.eState.Deleted))
                    continue;

                UndertakingProductBeneficiary newBeneficiary = new UndertakingProductBeneficiary(beneficiary);
                newBeneficiary.BeneficiaryRef = beneficiary;

                beneficiaries.Add(newBeneficiary);
            }

            return beneficiaries;
        }
        public void SaveProductPeriod(UndertakingProduct product, UndertakingProductPeriod period)
        {
            // A period with no pending change, in itself or in its owners, is not validated or saved.
            if (Verify.IsEqualStateRecord(period, Obberel.DI.eState.NoChange) && period.Owners.All(c => Verify.IsEqualStateRecord(c, Obberel.DI.eState.NoChange))) return;

            //Validatições para adicionar valores na Mesma tabela
            period.Validate();
            // Owners and their beneficiaries are validated here, before any value is written to
            // the referenced objects.
            Validate(period.Owners);
            UndertakingProductPeriod table = period.PeriodRef;
            // A null PeriodRef means the period is new. Its dates are checked with it added to the
            // product's list, and a fresh database object becomes its target.
            // ValidDatesBeforeUpdate still runs afterwards for both new and existing periods.
            if (table == null)
            {
                ValidDatesBeforeAdd(product, period);

                table = DBContractOne.CreateObject<UndertakingProductPeriod>();
                period.PeriodRef = table;
            }

            ValidDatesBeforeUpdate(product, period);
            // Only the start date and record state are copied onto the target period; owners
            // follow below. This method itself calls no Update.
            table.EffectiveDateInitial = period.EffectiveDateInitial;
            table.StateRecord = period.StateRecord;

            SaveOwnersInProductPeriod(table, period.Owners);
        }
        /// <summary>
        /// Other active periods are loaded before the transaction and made inactive inside it,
        /// before the check on the given period. The exception for an already active period is
        /// therefore thrown after those updates. trans.Complete is reached only when nothing
        /// throws.
        /// </summary>
        public void Active(UndertakingProductPeriod period)
        {
            var periodsInactive = GetPeriodsToInactive(period);

            using (var trans = TransManager.GetTrans())
            {
                foreach (var periodInactive in periodsInactive)
                {
                    periodInactive.SetInactive();
                    periodInactive.SetModifyState();
                    periodInactive.Update();
                }

                if (period.IsStatusActive())
                    throw new Exception("Período já está ativo.".i18n());

                period.SetActive();
                period.SetModifyState();
                period.Update();

                trans.Complete();
            }

        }
        /// <summary>
        /// For each owner with pending changes, fields are copied onto the OnwerRef target, which
        /// is created when absent. A newly created target is added to the period's Owners only in
        /// that case, so existing targets are not added twice.
        /// </summary>
        private void SaveOwnersInProductPeriod(UndertakingProductPeriod period, List<UndertakingProductOwner> owners)
        {
            Validate(owners);

            foreach (var owner in owners)
            {
                var addInList = false;
                var table = owner.OnwerRef;

                if (table == null)
                {
                    table = DBContractOne.CreateObject<UndertakingProductOwner>();
                    owner.OnwerRef = table;
                    addInList = true;
                }

                // The braces after continue form a plain block that runs only for owners whose
                // state is not NoChange. The target creation above runs first, for every owner.
                if (Verify.IsEqualStateRecord(owner, Obberel.DI.eState.NoChange)) continue;
                {
                    table.CardCode = owner.CardCode;
                    table.CardName = owner.CardName;
                    table.PercentageParticipationProduct = owner.PercentageParticipationProduct;
                    table.PercentageParticipationRent = owner.PercentageParticipationRent;
                    table.StateRecord = owner.StateRecord;

                    SaveBeneficiariesInOwner(table, owner.Beneficiaries);

                    if (addInList)
                        period.Owners.Add(table);

                    // Marks the target period modified whenever any owner changed, even if the
                    // period's own fields are unchanged.
                    period.SetModifyState();
                }
            }
            // Validates the target period after all its owners have been written.
            period.Validate();
        }
        /// <summary>
        /// Same write-back as for owners. Bank and contact fields are copied onto the
        /// BeneficiaryRef target, new targets are appended to the owner's Beneficiaries, and the
        /// owner is marked modified.
        /// </summary>
        private void SaveBeneficiariesInOwner(UndertakingProductOwner owner, List<UndertakingProductBeneficiary> beneficiaries)
        {
            foreach (var beneficiary in beneficiaries)
            {
                var addInList = false;
                var table = beneficiary.BeneficiaryRef;

                if (table == null)
                {
                    table = DBContractOne.CreateObject<UndertakingProductBeneficiary>();
                    beneficiary.BeneficiaryRef = table;
                    addInList = true;
                }

                if (Verify.IsEqualStateRecord(beneficiary, Obberel.DI.eState.NoChange)) 
                    continue;
                {
                    table.CardCode = beneficiary.CardCode;
                    table.CardName = beneficiary.CardName;
                    table.PercentageParticipationRent = beneficiary.PercentageParticipationRent;
                    table.CntctPrsnCode = beneficiary.CntctPrsnCode;
                    table.CntctPrsnName = beneficiary.CntctPrsnName;
                    table.BankAbsEntry = beneficiary.BankAbsEntry;
                    table.BankCode = beneficiary.BankCode;
                    table.BankAccount = beneficiary.BankAccount;
                    table.BankAccountName = beneficiary.BankAccountName;
                    table.BankBranch = beneficiary.BankBranch;
                    table.StateRecord = beneficiary.StateRecord;

                    if (addInList)
                        owner.Beneficiaries.Add(table);

                    owner.SetModifyState();
                }
            }
        }

        /// <summary>
        /// Beneficiaries are validated before their owner.
        /// </summary>
        private void Validate(List<UndertakingProductOwner> owners)
        {
            foreach (var owner in owners)
            {
                foreach (var beneficiary in owner.Beneficiaries) beneficiary.Validate();
                owner.Validate();
            }
        }


        private void ValidDatesBeforeAdd(UndertakingProduct product, UndertakingProductPeriod periodTemp)
        {
            var periods = new List<UndertakingProductPeriod>();
            periods.Add(periodTemp);
            periods.AddRange(product.Periods);
            ValidateEffectiveDates(periods);
        }
        /// <summary>
        /// Builds the product's period list with the edited period in place of the stored one with
        /// the same Id, so the check sees the new dates. A period whose Id matches none in the
        /// product is not included.
        /// </summary>
        private void ValidDatesBeforeUpdate(UndertakingProduct product, UndertakingProductPeriod periodTemp)
        {
            var periods = new List<UndertakingProductPeriod>();
            foreach (var periodCurrent in product.Periods)
            {
                if (periodCurrent.Id == periodTemp.Id)
                    periods.Add(periodTemp);

                else
                    periods.Add(periodCurrent);
            }
            ValidateEffectiveDates(periods);
        }
        /// <summary>
        /// Deleted periods are left out, and each remaining period is checked against the whole
        /// remaining list, which includes itself.
        /// </summary>
        private void ValidateEffectiveDates(List<UndertakingProductPeriod> periods)
        {
            var periodNotDeleted = periods.NotDeleteds();

            foreach (var period in periodNotDeleted)
            {
                period.CheckIfExistDuplicateInitalEffDate(periodNotDeleted);
            }
        }
    }
}
