/*
 * Declares the operations on condominium statements: a filtered query, a status check by id, and
 * reactivate, close, add, update and remove calls. Reactivate, Close and Update each take one
 * statement or a list, Add takes only a list, and Remove takes only one.
 */
namespace ContractOne.DI.CondominiumStatements.Services {
    using System.Collections.Generic;

    public interface ICondominiumStatementService {
        List<CondominiumStatement> GetCondominiumStatements(CondominiumStatementFilter filters);
        bool IsStatus(int id, CondominiumStatementEnum status);
        void Reactivate(List<CondominiumStatement> extraCosts);
        void Reactivate(CondominiumStatement extraCost);
        void Close(List<CondominiumStatement> extraCosts);
        void Close(CondominiumStatement extraCost);
        void Add(List<CondominiumStatement> extraCosts);
        void Update(List<CondominiumStatement> extraCosts);
        void Update(CondominiumStatement extraCost);
        void Remove(CondominiumStatement extraCost);
    }
}
