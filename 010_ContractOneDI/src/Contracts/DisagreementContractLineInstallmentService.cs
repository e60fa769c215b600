/*
 * Keeps a disagreement contract line's installment rows in step with the open installments of its
 * contract line, and recomputes the line's balance afterwards. Both public entry points filter the
 * lines by billing type and load each line's open installments. One then adds and prunes rows, and
 * the other discards every row. Rows still in the New state are taken out of the collection, while
 * any other row stays in it marked Removed. The private recalculation copies the
 * DisagreementContractType property onto the line, so callers set that property first. The public
 * two-argument overload recomputes the balance after a single row's new value has been edited.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class DisagreementContractLineInstallmentService
    {

        public DisagreementContractLineInstallmentService()
        {
        }

        /// <summary>
        /// The private SetFieldsDisagreementLine copies this value onto each line it touches. If
        /// the property is never set, lines receive the enum's default value.
        /// </summary>
        public DisagreementContractTypeEnum DisagreementContractType { get; set; }

        /// <summary>
        /// Only lines billed as Installment, Recurrence or MeasuredInstallment are processed; lines
        /// of any other billing type are left untouched.
        /// </summary>
        public void DistractAllInstallments(DisagreementContract disagreementContract)
        {
            IEnumerable<DisagreementContractLine> linesRecurrence = disagreementContract.Lines
                .Where(c => c.BillingTypeEnum == BillingTypeEnum.Installment || c.BillingTypeEnum == BillingTypeEnum.Recurrence || c.BillingTypeEnum == BillingTypeEnum.MeasuredInstallment);
            foreach (DisagreementContractLine line in linesRecurrence)
            {
                List<Installment> installments = GetInstallments(line.ContractLineId, InstallmentStatusEnum.Open);
                CreateDisagreementInstallment(line, installments);
            }
        }
        /// <summary>
        /// This method also queries the open installments, but RemoveAllDisagreementInstallment
        /// discards every row without looking at that list.
        /// </summary>
        public void ClearDistractInstallments(DisagreementContract disagreementContract)
        {
            IEnumerable<DisagreementContractLine> linesRecurrence = disagreementContract.Lines
                .Where(c => c.BillingTypeEnum == BillingTypeEnum.Installment || c.BillingTypeEnum == BillingTypeEnum.Recurrence || c.BillingTypeEnum == BillingTypeEnum.MeasuredInstallment);
            foreach (DisagreementContractLine line in linesRecurrence)
            {
                List<Installment> installments = GetInstallments(line.ContractLineId, InstallmentStatusEnum.Open);
                RemoveAllDisagreementInstallment(line, installments);
            }
        }

        /// <summary>
        /// Returns the installments that match both the contract line id and the status, with the
        /// status passed as the enum value itself.
        /// </summary>
        public List<Installment> GetInstallments(int contractLineId, InstallmentStatusEnum status)
        {
            List<Installment> installments = DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId, contractLineId), 
                new KeyValuePair<string, object>(Installment.FieldsName.InstallmentStatusId, status));
            return installments;
        }

        /// <summary>
        /// Rows whose installment is still open are kept, missing ones are added and stale ones are
        /// pruned. For example, if the line has rows for installments 1 and 2 and the open set is 2
        /// and 3, a row for 3 is added, the row for 1 is dropped or marked Removed, and the row for
        /// 2 stays as it is.
        /// </summary>
        public void CreateDisagreementInstallment(DisagreementContractLine disagreementContractLine, List<Installment> installments)
        {
            foreach (Installment installment in installments)
            {
                if (AlreadyExists(disagreementContractLine, installment))
                    continue;

                DisagreementContractLineInstallment disInstallment = DBContractOne.CreateObject<DisagreementContractLineInstallment>();
                disInstallment.FillByInstallment(installment);
                disagreementContractLine.Installments.Add(disInstallment);
            }
            RemoveDisagreementInstallment(disagreementContractLine, installments);
        }

        /// <summary>
        /// Rows already marked Removed are ignored, so an installment whose old row was removed
        /// gets a fresh row added beside it.
        /// </summary>
        private bool AlreadyExists(DisagreementContractLine disagreementContractLine, Installment installment)
        {
            return disagreementContractLine.Installments.Where(c=>c.StateRecord != eState.Removed).Any(c => c.InstallmentId == installment.Id);
        }

        private void RemoveDisagreementInstallment(DisagreementContractLine disagreementContractLine, List<Installment> installments)
        {
            // Rows are collected here and removed after the loop, because the loop is enumerating
            // the same collection.
            List<DisagreementContractLineInstallment> removes = new List<DisagreementContractLineInstallment>();
            foreach (DisagreementContractLineInstallment disagreementInstallment in disagreementContractLine.Installments)
            {
                if (installments.Any(c => c.Id == disagreementInstallment.InstallmentId))
                    continue;

                // A New row is simply dropped from the collection, while an existing row stays in
                // it marked Removed.
                if (disagreementInstallment.StateRecord == eState.New)
                    removes.Add(disagreementInstallment);
                else
                    disagreementInstallment.StateRecord = eState.Removed;
            }
            removes.ForEach(c => disagreementContractLine.Installments.Remove(c));
            SetFieldsDisagreementLine(disagreementContractLine);
        }

        private void RemoveAllDisagreementInstallment(DisagreementContractLine disagreementContractLine, List<Installment> installments)
        {
            List<DisagreementContractLineInstallment> removes = new List<DisagreementContractLineInstallment>();
            foreach (DisagreementContractLineInstallment disagreementInstallment in disagreementContractLine.Installments)
            {
                if (disagreementInstallment.StateRecord == eState.New)
                    removes.Add(disagreementInstallment);
                else
                    disagreementInstallment.StateRecord = eState.Removed;
            }
            removes.ForEach(c => disagreementContractLine.Installments.Remove(c));
            SetFieldsDisagreementLine(disagreementContractLine);
        }

        /// <summary>
        /// NInstallments counts only the rows that are not Removed. BalanceDisCont is
        /// LineTotalBalance when IsNecessaryUpdateTotal() is true, and otherwise the sum of
        /// InstallmentValue, so rows of 100 and 50 give 150. The line's quantity, value and modify
        /// state are then updated, in that order.
        /// </summary>
        private void SetFieldsDisagreementLine(DisagreementContractLine disagreementContractLine)
        {
            List<DisagreementContractLineInstallment> installments = disagreementContractLine.Installments.Where(c => c.StateRecord != eState.Removed).ToList();

            disagreementContractLine.DisagreementContractType = DisagreementContractType;
            disagreementContractLine.NInstallments = installments.Count;

            disagreementContractLine.BalanceDisCont = disagreementContractLine.IsNecessaryUpdateTotal() ?
                disagreementContractLine.LineTotalBalance : installments.Sum(c => c.InstallmentValue);

            disagreementContractLine.RefreshDisContQuantityWhenPriceIsZero();
            disagreementContractLine.CorrectDisagreementLineValue();
            disagreementContractLine.SetModifyState();
        }

        /// <summary>
        /// The edited row, and any row whose two values differ, adds its value minus its new value;
        /// every other row adds its full value. For example, an edited row of 100 with a new value
        /// of 40 adds 60, and an untouched row of 50 adds 50, giving 110. Unlike the private
        /// overload, this one leaves NInstallments alone and does not call
        /// CorrectDisagreementLineValue.
        /// </summary>
        public void SetFieldsDisagreementLine(DisagreementContractLine disagreementContractLine, DisagreementContractLineInstallment disLineInstallment)
        {
            List<DisagreementContractLineInstallment> installments = disagreementContractLine.Installments.Where(c => c.StateRecord != eState.Removed).ToList();

            decimal subTotal = default;
            foreach (DisagreementContractLineInstallment installment in installments)
            {
                if (installment.InstallmentId.Equals(disLineInstallment.InstallmentId) || installment.InstallmentValue != installment.InstallmentNewValue)
                    subTotal += installment.InstallmentValue - installment.InstallmentNewValue;
                else
                    subTotal += installment.InstallmentValue;
            }

            disagreementContractLine.BalanceDisCont = subTotal;
            disagreementContractLine.RefreshDisContQuantityWhenPriceIsZero();
            disagreementContractLine.SetModifyState();
            // Both the line and the edited row are flagged as modified.
            disLineInstallment.SetModifyState();
        }
    }
}
