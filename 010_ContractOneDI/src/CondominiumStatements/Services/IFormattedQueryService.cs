/*
 * Declares a filtered query for formatted queries plus add (a list only), update (one or a list)
 * and remove (one only).
 */
namespace ContractOne.DI.CondominiumStatements.Services {
    using System.Collections.Generic;

    public interface IFormattedQueryService {
        List<FormattedQuery> GetCondominiumStatements(FormattedQueryFilter filters);
        void Add(List<FormattedQuery> extraCosts);
        void Update(List<FormattedQuery> extraCosts);
        void Update(FormattedQuery extraCost);
        void Remove(FormattedQuery extraCost);
    }
}
