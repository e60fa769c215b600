/*
 * Holds one record of an additive's conclusion dates: the new and old start and end dates, a lock
 * flag, and the owning additive's id.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveDateConclusion
    {
        public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public DateTime NewDate { get; set; }
        public DateTime NewDateEnd { get; set; }
        public DateTime OldDate { get; set; }
        public DateTime OldDateEnd { get; set; }
        public bool LockDate { get; set; }
    }
}
