/*
 * Adjusts the amounts of a contract line's installments. When one installment's DocTotal changes,
 * the difference is spread over the line's other open installments in proportion to their
 * DocTotal, and any rounding leftover goes to the last one. The public
 * RefreshDocTotalOfInstallments overloads pick that set in one of three ways: by sequence and id,
 * by id only, or by filtering a list in memory. Each then checks the contract, the line and the
 * new value before calling the private spreading step; how the results are saved differs per
 * overload. The class also reads installments by status, tests one installment's status, builds a
 * billing date from a month choice and a day, and lists default reasons as a dictionary.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static ContractOne.DI.Contracts.Billings.Domain.Installment;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class InstallmentService : IInstallmentService
    {

        /// <summary>
        /// Returns the installments of the line that have the given status; both fields must match
        /// through the data layer's key-value filter.
        /// </summary>
        public List<Installment> GetInstallments(int contractLineId, InstallmentStatusEnum status)
        {
            return DBContractOne.GetAll<Installment>
                                      (new[] {
                                               new KeyValuePair<string, object>(FieldsName.ContractLineId, contractLineId),
                                               new KeyValuePair<string, object>(FieldsName.InstallmentStatusId, status)
                                      });
        }

        /// <summary>
        /// Open installments of the line from the given sequence onward with an id strictly greater
        /// than the given one, so the installment passed in is left out.
        /// </summary>
        private List<Installment> GetInstallmentsToUpdateDocTotal(int contractLineId, int sequence, int installmentId)
        {
            var Installment = DBContractOne.CreateObject<Installment>();

            var query = new TableQuery(Installment, false);
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.ContractLineId], contractLineId));
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.InstallmentStatusId], eCondition.equals, InstallmentStatusEnum.Open));
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.Sequence], eCondition.GreaterEquals, sequence));
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.Id], eCondition.Greater, installmentId));

            return Installment.FillCollection<Installment>(query);
        }

        /// <summary>
        /// Open installments of the line whose id is greater than the given one. Unlike the
        /// sequence-based query above, sequence is not filtered here, so any open installment with
        /// a larger id is included.
        /// </summary>
        private List<Installment> GetInstallmentsOpenDiffOfInstallmentId(int contractLineId, int installmentId)
        {
            var Installment = DBContractOne.CreateObject<Installment>();

            var query = new TableQuery(Installment, true, "T0");
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.ContractLineId], contractLineId));
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.InstallmentStatusId], InstallmentStatusEnum.Open));
            query.Where.Add(new QueryParam(Installment.Collumns[FieldsName.Id], eCondition.Greater, installmentId));
            
            return Installment.FillCollection<Installment>(query);
        }

        /// <summary>
        /// Starts from the first day of dateBase's month, moves back one month for LastMonth, then
        /// adds dayOfMonth minus one days; a dayOfMonth of zero falls back to dateBase's own day.
        /// Example: dateBase on the 15th, LastMonth and day 10 give the 10th of the previous month.
        /// A day past the month's length rolls over through AddDays, so day 31 in a 30-day month
        /// lands on the 1st of the following month.
        /// </summary>
        public DateTime GetDateByBillingMonth(DateTime dateBase, BillingMonthEnum billingMonthEnum, int dayOfMonth)
        {
            var date = new DateTime(dateBase.Year, dateBase.Month, 1);

            if (BillingMonthEnum.LastMonth.Equals(billingMonthEnum))
                date = date.AddMonths(-1);

            var day = decimal.Zero.Equals(dayOfMonth) ? dateBase.Day : dayOfMonth;

            date = date.AddDays(day - 1);

            return date;
        }

        /// <summary>
        /// Reads only the status column of the installment with this id and compares it, as an int,
        /// with the enum's numeric value. An id with no row throws instead of returning false.
        /// </summary>
        public bool IsStatusEqual(int installmentId, InstallmentStatusEnum status)
        {
            var installment = DBContractOne.CreateObject<Installment>();

            var query = new TableQuery(installment, false, "T0");
            query.Fields.Add(installment.Collumns[FieldsName.InstallmentStatusId]);
            query.Where.Add(new QueryParam(installment.Collumns[FieldsName.Id], installmentId));

            var result = installment.GetData(query);

            if (decimal.Zero.Equals(result.Rows.Count))
                throw new Exception($"Parcela Nº [{installmentId}] não encontrada.");

            return ((int)status).Equals(result.Rows[0][FieldsName.InstallmentStatusId].To<int>());
        }

        /// <summary>
        /// Only open installments from the changed one's sequence onward with a larger id absorb
        /// the difference; validation, saving and the transaction all happen in the overload it
        /// calls.
        /// </summary>
        public void ChangeDocTotal(decimal newValue, Installment installment)
        {
            var installmentsToUpdateDocTotal =
                                   GetInstallmentsToUpdateDocTotal(
                                                                      installment.ContractLineId,
                                                                      installment.Sequence,
                                                                      installment.Id
                                                                );

            RefreshDocTotalOfInstallments(installmentsToUpdateDocTotal, installment, newValue);
        }

        /// <summary>
        /// Spreads an already known difference over the given installments after the contract and
        /// line checks, then calls Update on each one. An empty list throws before any check, and
        /// this overload opens no transaction of its own.
        /// </summary>
        public void RefreshDocTotalOfInstallments(List<Installment> installments,
                                                  Contract contract,
                                                  ContractLine contractLine,
                                                  decimal diffOfValue)
        {
            if (installments.IsEmpty())
                throw new Exception($"Não existe parcela para reajuste com status em aberto para ao item [{contractLine.ItemCode}] - [{contractLine.ItemName}]");

            ValidationsToUpdateInstallmentsDocTotal(contract, contractLine);

            RefreshDocTotalOfInstallments(installments, diffOfValue);

            installments.ForEach(c => c.Update());
        }

        /// <summary>
        /// Loads the line and its contract for the changed installment, checks them and the
        /// remaining installments, spreads the change, and saves everything.
        /// </summary>
        public void RefreshDocTotalOfInstallments(List<Installment> installmentsToUpdateDocTotal,
                                                  Installment changedInstallment,
                                                  decimal newValue)
        {
            var contractQuery = new ContractQuery();
            var idContractLine = changedInstallment.ContractLineId;

            var contractLine = contractQuery.GetContractLineById(idContractLine);
            var contract = contractQuery.GetContractById(contractLine.ContractId);

            // The changed installment gets its new DocTotal and is validated before the other
            // checks run, so the in-memory object already holds the new value if a later check
            // throws.
            var oldValue = changedInstallment.DocTotal;
            changedInstallment.DocTotal = newValue;
            changedInstallment.ValidateDocTotal();

            ValidationsToUpdateInstallmentsDocTotal(contract, contractLine);

            ValidationsToUpdateInstallmentsDocTotal(installmentsToUpdateDocTotal, newValue);

            // A reduction on this installment is added to the others: an old value of 300 and a
            // new value of 200 give 100 to spread over the rest, so the line's total stays the
            // same.
            var diffOfValue = oldValue - newValue;

            RefreshDocTotalOfInstallments(installmentsToUpdateDocTotal, diffOfValue);

            changedInstallment.SetModifyState();

            // The changed installment and every adjusted one are written inside one transaction
            // scope, which is completed only after all updates have run.
            using (var trans = TransManager.GetTrans())
            {
                changedInstallment.Update();
                installmentsToUpdateDocTotal.ForEach(c => c.Update());
                trans.Complete();
            }
        }

        /// <summary>
        /// Takes every open installment of the line with a larger id, regardless of sequence, as
        /// the set that absorbs the difference.
        /// </summary>
        public void RefreshDocTotalOfInstallments(Installment changedInstallment, decimal newValue)
        {
            var installmentsToUpdateDocTotal =
                GetInstallmentsOpenDiffOfInstallmentId(changedInstallment.ContractLineId, changedInstallment.Id);

            RefreshDocTotalOfInstallments(installmentsToUpdateDocTotal, changedInstallment, newValue);
        }

        /// <summary>
        /// Works on a list the caller already holds. It keeps the open installments other than the
        /// changed one and takes the new value from the changed installment's DocTotal, which the
        /// caller must already have set. It then compares that value with oldValue. Nothing is
        /// saved here, so the caller must call Update on the changed and adjusted installments.
        /// </summary>
        public void RefreshDocTotalOfInstallments(Contract contract,
                                                  ContractLine contractLine,
                                                  List<Installment> installments,
                                                  Installment changedInstallment,
                                                  decimal oldValue)
        {
            var installmentListExcludeChangedInstallment =
                                                            installments.AsQueryable()
                                                                        .Where(GetOpenInstallments(changedInstallment))
                                                                        .ToList();

            var newValue = changedInstallment.DocTotal;
            changedInstallment.ValidateDocTotal();

            ValidationsToUpdateInstallmentsDocTotal(contract, contractLine);

            ValidationsToUpdateInstallmentsDocTotal(installmentListExcludeChangedInstallment, newValue);

            var diffOfValue = oldValue - newValue;

            RefreshDocTotalOfInstallments(installmentListExcludeChangedInstallment, diffOfValue);

            changedInstallment.SetModifyState();
        }

        /// <summary>
        /// Callers check beforehand that the list is non-empty. A remaining total of zero would
        /// make the share division below throw.
        /// </summary>
        private void RefreshDocTotalOfInstallments(List<Installment> installments, decimal diffOfValue)
        {
            decimal sum = decimal.Zero;
            decimal diff = diffOfValue;
            decimal docTotal = installments.Sum(c => c.DocTotal);
            // The total the installments must reach once the difference has been spread.
            decimal docTotalOri = docTotal + diff;

            foreach (var installment in installments)
            {
                // Each share is the installment's fraction of the total before adjustment, rounded
                // to cents with Math.Round's default to-even rule. Example: three installments of
                // 100 and a difference of 100 each get 33.33, so the sum is 99.99.
                decimal value = ((installment.DocTotal / docTotal) * diff);
                decimal valueRounded = Math.Round(value, 2);

                sum += valueRounded;

                installment.DocTotal = installment.DocTotal + valueRounded;
                // MinimumValue is shifted by the same rounded share, so it moves in step with
                // DocTotal.
                installment.MinimumValue = installment.MinimumValue + valueRounded;

                installment.SetModifyState();
            }

            // The rounding leftover is taken from the last installment. In the example, diffFinal
            // is 99.99 minus 100, which is -0.01, so the last installment becomes 133.34 and the
            // total is 400.
            if (sum != diff)
            {
                var diffFinal = sum - diff;

                var installmentLast = installments.LastOrDefault();

                installmentLast.DocTotal = installmentLast.DocTotal - diffFinal;
                installmentLast.MinimumValue = installmentLast.MinimumValue - diffFinal;
            }

            var totalTest = installments.Sum(c => c.DocTotal);

            // A final guard: the adjusted total must equal the original total plus the difference,
            // or the whole adjustment is rejected.
            if ((docTotalOri != totalTest))
                throw new Exception("Erro ao ajustar total das parcelas");
        }

        /// <summary>
        /// The contract must be active or approved. The line must not have a total or conclusion
        /// disagreement and must still have a positive balance.
        /// </summary>
        public void ValidationsToUpdateInstallmentsDocTotal(Contract contract, ContractLine contractLine)
        {
            if (!contract.IsActived() && !contract.IsApproved())
                throw new Exception("Contrato não está ativo ou aprovado");

            if (contractLine.IsDisagreementTotalOrConclusion())
                throw new Exception("Linha possui distrato total ou de conclusão");

            if (contractLine.LineTotalBalance <= decimal.Zero)
                throw new Exception("Linha não possui saldo");
        }

        /// <summary>
        /// The remaining installments must not be empty. A single remaining installment is refused
        /// when any of them is billed by measurement. The new value may not exceed the sum of the
        /// remaining installments.
        /// </summary>
        public void ValidationsToUpdateInstallmentsDocTotal(List<Installment> installments, decimal newValue)
        {
            if (installments.Count == 0)
                throw new Exception("Não é possível alterar valor de parcela de item que contém apenas uma parcela em aberto");

            if (installments.Any(c => c.IsBillingByMeasuredInstallment()) && installments.Count == 1)
                throw new Exception("Não é possível alterar valor de última parcela em aberto");

            var sum = installments.Sum(c => c.DocTotal);

            if (newValue > sum)
                throw new Exception("Valor informado é superior ao valor acumulado de parcelas restantes.");
        }

        /// <summary>
        /// Returned as an expression so it can be passed to IQueryable.Where. It captures
        /// changedInstallment, so the changed installment itself is excluded by id.
        /// </summary>
        public System.Linq.Expressions.Expression<Func<Installment, bool>> GetOpenInstallments(Installment changedInstallment)
        {
            return c => c.IsOpen && c.Id != changedInstallment.Id;
        }

        /// <summary>
        /// Maps each default reason's Id to its Reason text. Dictionary.Add throws if two reasons
        /// share an Id.
        /// </summary>
        public Dictionary<object, string> GetDefaultReasonPlaceEnumDictionary()
        {
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;

            var dictionary = new Dictionary<object, string>();

            var listDefaultReasonPlaceEnum = FillDefaltReasonPlaceEnum();

            foreach (var DefaultReasonPlaceEnum in listDefaultReasonPlaceEnum)
            {
                dictionary.Add(DefaultReasonPlaceEnum.Id, DefaultReasonPlaceEnum.Reason);
            }

            return dictionary;
        }

        /// <summary>
        /// Loads the default reasons whose PlaceId is 3.
        /// </summary>
        private List<Settings.DefaultReasons.DefaultReason> FillDefaltReasonPlaceEnum()
        {
            var defaultReason = DBContractOne.CreateObject<Settings.DefaultReasons.DefaultReason>();

            var query = new TableQuery(defaultReason, false);
            query.Where.Add(new QueryParam(defaultReason.Collumns[Settings.DefaultReasons.DefaultReason.FieldsName.PlaceId], 3));

            return defaultReason.FillCollection<Settings.DefaultReasons.DefaultReason>(query);
        }
    }
}
