/*
 * Declares the main expense apportionment service. An apportionment is created from an
 * AccountDefinition, given that definition's items, then added or updated. Queries and existence
 * checks are driven by an ExpenseAppFilter. Cancel, Close and Reactive each come as a pair, taking
 * either a list of apportionments or one id, and closing and provisioning also accept a
 * MeasurementLine. Values to transfer are filled either from account data in a company database or
 * from the last record matching a filter.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.AccountDefinitions;
using System.Collections.Generic;


namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    public interface IExpenseApportionmentService
    {
        ExpenseApportionment GetExpAppAndAllLines(int id);
        List<ExpenseApportionment> GetExpenseApportionmentsBy(ExpenseAppFilter filter);
        bool ExistExpenseApportionmentNoCanceled(ExpenseAppFilter filter);
        ExpenseApportionment CreateExpenseApportionments(AccountDefinition accDefinition);
        void SetAccDefItemInExpenseApportionments(AccountDefinition accDefinition, ExpenseApportionment expApp);        
        void AddExpenseApportionment(ExpenseApportionment expApp);        
        void UpdateExpenseApportionment(ExpenseApportionment expApp);
        void Cancel(List<ExpenseApportionment> expApps);
        void Cancel(int id);
        void Close(List<ExpenseApportionment> expApps);
        void Close(int id);
        /// <summary>
        /// This Close works from a measurement line and its MeasurementLineExpAppItemLine links
        /// rather than from apportionment ids.
        /// </summary>
        void Close(MeasurementLine msrLine, List<MeasurementLineExpAppItemLine> msrLineExpAppItemLines);
        void Reactive(List<ExpenseApportionment> expApps);
        void Reactive(int id);
        void Provision(MeasurementLine msrLine);
        void FillValueToTransferByAccount(ExpenseApportionment expApp, string companyDb);
        void FillValueToTransferByLastRecord(ExpenseApportionment expApp, ExpenseAppFilter filter);
        void ValidIfExistExpAppByPeriod(ExpenseAppFilter filter);
        void SetExpenseByWeight(ExpenseApportionment expApp);
    }
}
