/*
 * Provides the condominium index type lookup for a table-backed domain keyed by
 * CondominiumIndexTypeEnum. Construction registers a handler on OnBeforeLoadValues. That handler
 * fills InicialValues with three seed rows, None, CommonCharges and CondominiumFee, whose
 * descriptions come from EnumDescription.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.Contracts
{
    public class CondominiumIndexType: TableAdapterDomain<CondominiumIndexTypeEnum>
    {
        public CondominiumIndexType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += CondominiumIndexType_OnBeforeLoadValues;
        }

        private void CondominiumIndexType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Seed rows are fresh instances of this class, each built through the same constructor
            // and so each carrying its own subscription.
            InicialValues = new List<TableAdapter>()
            {
                new CondominiumIndexType()
                {
                    ID = CondominiumIndexTypeEnum.None,
                    Description = EnumDescription.None
                },
                new CondominiumIndexType()
                {
                    ID = CondominiumIndexTypeEnum.CommonCharges,
                    Description = EnumDescription.CommonCharges
                },
                new CondominiumIndexType()
                {
                    ID = CondominiumIndexTypeEnum.CondominiumFee,
                    Description = EnumDescription.CondominiumFee
                }
            };
        }

        /// <summary>
        /// TableName is computed once from Prefix.DefaultTableName and read by the constructor as
        /// the base-class argument, before any instance body runs.
        /// </summary>
        public struct Definition
        {
            public readonly static string TableName = Prefix.DefaultTableName("CondominiumIndexType");
        }

        public struct EnumDescription
        {
            public readonly static string None = "Não Definido";
            public readonly static string CommonCharges = "Encargos Comuns";
            public readonly static string CondominiumFee = "Taxa de Condomínio";

        }
    }
}
