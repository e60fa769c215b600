using System.Collections.Generic;
using Obberel.DI;

namespace ContractOne.DI.Settings.DefaultReasons
{
    /// <summary>
    /// Default reasons filtered by the places where they apply.
    /// </summary>
    public interface IDefaultReasonRepository
    {
        DefaultReason Get(int id);
        List<DefaultReason> Get(List<DefaultReasonPlaceEnum> places);
        TableQuery GetDefaultReasonsQuery(List<DefaultReasonPlaceEnum> places);
        List<DefaultReason> All();
        /// <summary>
        /// The Exist checks report whether measurements, disagreements or installment discounts still
        /// reference a reason, so removal can be refused.
        /// </summary>
        bool ExistMeasurementWithDefaultReason(int defaultReasonId);
        bool ExistDisagreementWithDefaultReason(int defaultReasonId);
        bool ExistInstallmentWithDefaultReason(int defaultReasonId);
        void Add(DefaultReason defaultReason);
        void Update(DefaultReason defaultReason);
        void Remove(DefaultReason defaultReason);
    }
}
