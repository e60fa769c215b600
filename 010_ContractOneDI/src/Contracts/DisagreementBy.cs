/*
 * Defines the lookup table of ways a contract disagreement can be measured, stored under the table
 * name from Prefix.DefaultTableName, and supplies its seed rows when the base class raises
 * OnBeforeLoadValues.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    public class DisagreementBy : TableAdapterDomain<DisagreementContractByEnum>
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DisagreementBy");
        }

        public DisagreementBy() : base(Definition.TableName)
        {
            OnBeforeLoadValues += DisagreementBy_OnBeforeLoadValues;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table name and handler are in
        /// place before CopyBy takes the other record's values.
        /// </summary>
        public DisagreementBy(DisagreementBy pDisagreementBy)
            :this()
        {
            CopyBy(pDisagreementBy);
        }

        private void DisagreementBy_OnBeforeLoadValues(object Sender, Obberel.DI.TableAdapterEventArgs e)
        {
            // Replaces InicialValues with a new list on each raise, seeding exactly two rows:
            // ByQuantity and ByValue.
            this.InicialValues = new List<TableAdapter>()
                                 {
                                      new DisagreementBy { ID = DisagreementContractByEnum.ByQuantity, Description = "Por quantidade"},
                                      new DisagreementBy { ID = DisagreementContractByEnum.ByValue, Description = "Por valor"}
                                 };
        }

    }
}
