/*
 * Manages DefaultReason records. Lists can be filtered by a set of DefaultReasonPlaceEnum values,
 * either as objects or as a TableQuery. Remove takes only an id. ExistDocumentLinked checks for
 * linked documents one place at a time.
 */
using System.Collections.Generic;
using Obberel.DI;

namespace ContractOne.DI.Settings.DefaultReasons
{
    public interface IDefaultReasonService
    {
        DefaultReason Get(int id);
        List<DefaultReason> Get(List<DefaultReasonPlaceEnum> places);
        TableQuery GetDefaultReasonsQuery(List<DefaultReasonPlaceEnum> places);
        List<DefaultReason> All();
        void Add(DefaultReason defaultReason);
        void Update(DefaultReason defaultReason);
        void Remove(int id);
        bool ExistDocumentLinked(int defaultReasonId, DefaultReasonPlaceEnum place);
        void ValidIfCanUpdateOrCancel(DefaultReason defaultReason);
        void ValidIfNull(DefaultReason defaultReason);
    }
}
