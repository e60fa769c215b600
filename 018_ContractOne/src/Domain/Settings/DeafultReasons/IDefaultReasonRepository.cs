/*
 * Declares the fixed places where a default reason applies, and a CRUD repository for
 * DefaultReason records.
 */
using System.Collections.Generic;


namespace ContractOne.Domain.Settings.DeafultReasons
{
    /// <summary>
    /// The explicit values 1 to 3 keep stored numbers tied to their members if members are
    /// reordered.
    /// </summary>
    public enum DefaultReasonPlaceEnum
    {
        MeasurementCancel = 1,
        DisagreementCreate = 2,
        DiscountContractInstallments = 3
    }
    public interface IDefaultReasonRepository
    {
        /// <summary>
        /// reason is optional and defaults to null.
        /// </summary>
        List<DefaultReason> GetAll(string reason = null);
        DefaultReason GetById(int id);
        int Create(DefaultReason defaultReason);
        DefaultReason Update(DefaultReason defaultReason);
        void Delete(int id);
    }
}
