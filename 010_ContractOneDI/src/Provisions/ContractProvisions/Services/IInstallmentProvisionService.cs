/*
 * Declares the contract for allowing contract installment provisions. It covers reading them by
 * filter, splitting them into grouped and simple sets, and turning each set into a Measurement
 * with lines that is then saved. Allow methods come in GroupOrSimple, simple and grouped forms,
 * all taking the realeaseViaRepresentative flag that CreateMeasurement and
 * CreateMeasurementAndFillHeader also receive. Helpers expose filtering and grouping as an
 * expression tree or ready groups, fetch contract user fields and build order parameters.
 */
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IInstallmentProvisionService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        List<InstallmentProvision> GetInstallmentProvisions(IProvisionFilter filters);
        void AllowInstallmentsGroupOrSimple(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative);
        void AllowInstallments(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative);
        void AllowInstallmentsGroup(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative);
        void AllowInstallmentProvision(InstallmentProvision installmentProvision, Contract contractTemp, List<UserFieldD> contractUserFields, IProvisionParam provisionParam, bool realeaseViaRepresentative);

        void AllowInstallmentProvisionGrouped(List<InstallmentProvision> installmentProvisions, IProvisionParam provisionParam, bool realeaseViaRepresentative);

        void SaveMeasurement(Measurement measurement, IProvisionParam provisionParam, IOrderProvisionParam orderProvisionParam);

        Measurement CreateMeasurement(List<InstallmentProvision> installmentProvisions, Contract contract, IProvisionParam provisionParam, string comments, bool realeaseViaRepresentative);

        Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments, IProvisionParam provisionParam, DateTime dateBilling, bool realeaseViaRepresentative);

        MeasurementLine CreateMeasurementLineAndFill(InstallmentProvision installmentProvision, Contract contract);

        /// <summary>
        /// Both sets come back through out parameters. allowGroup is declared after them, so
        /// positional callers pass it after the two out arguments.
        /// </summary>
        void FillInstallmentsProvisionGroupedOrSimple(List<InstallmentProvision> billCalculations, out List<InstallmentProvision> installmentsToGrouped, out List<InstallmentProvision> installmentsToSimple, bool allowGroup);

        /// <summary>
        /// Returns a predicate expression for one cardCode, usable in a LINQ Where;
        /// GetGroupedInstallmentsToAllow instead returns groups already formed and keyed by object.
        /// </summary>
        Expression<Func<InstallmentProvision, bool>> GetInstallmentsToAllow(string cardCode);

        IEnumerable<System.Linq.IGrouping<object, InstallmentProvision>> GetGroupedInstallmentsToAllow(IEnumerable<InstallmentProvision> provision);

        /// <summary>
        /// The List&lt;UserFieldD&gt; returned by GetUserFieldsByContract matches the
        /// contractUserFields parameter here and in AllowInstallmentProvision.
        /// </summary>
        IOrderProvisionParam CreateOrderProvisionParam(Contract contract, int bplId, List<UserFieldD> contractUserFields);

        List<UserFieldD> GetUserFieldsByContract(int contractId);

        void ValidateAllowProvision(Contract contract, int contractId);

        List<InstallmentProvision> GetInstallmentProvisionsViewModel(IProvisionFilter filters);
    }
}
