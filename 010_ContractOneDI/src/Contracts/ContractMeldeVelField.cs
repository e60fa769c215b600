/*
 * Exposes the contract's interest and fine values as two decimal table fields with precision 18
 * and scale 6. Names and descriptions come from `Contract`, getters read through `GetDecimal`, and
 * setters store the value.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Contracts
{
    public class ContractMeldeVelField : TableAdapter
    {
        public ContractMeldeVelField() { }

        private TableAdapterField m_MeldeVelInterest = new TableAdapterField(Contract.FieldsName.MeldeVelInterest, Contract.FieldsDescription.MeldeVelInterest, DbType.Decimal, 18, 6);
        public decimal MeldeVelInterest { get { return m_MeldeVelInterest.GetDecimal(); } set { m_MeldeVelInterest.Value = value; } }

        private TableAdapterField m_MeldeVelFine = new TableAdapterField(Contract.FieldsName.MeldeVelFine, Contract.FieldsDescription.MeldeVelFine, DbType.Decimal, 18, 6);
        public decimal MeldeVelFine { get { return m_MeldeVelFine.GetDecimal(); } set { m_MeldeVelFine.Value = value; } }

        /// <summary>
        /// Overridden with an empty body, so `Create` performs no action for this adapter.
        /// </summary>
        public override void Create()
        {
        }
    }
}
