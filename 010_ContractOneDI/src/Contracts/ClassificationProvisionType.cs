/*
 * Defines the provision classification lookup. The constructor passes the table name to the base
 * class and subscribes a handler to OnBeforeLoadValues. When that event fires, the handler
 * replaces InicialValues with three seed rows, each pairing a ClassificationProvisionTypeEnum
 * member with a Portuguese description written inline.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common;

namespace ContractOne.DI.Contracts
{
    public class ClassificationProvisionType: TableAdapterDomain<ClassificationProvisionTypeEnum>
    {
        public ClassificationProvisionType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ClassificationPartnerType_OnBeforeLoadValues;
        }

        private void ClassificationPartnerType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each seed row is a new instance of this same class, so its constructor also
            // subscribes the handler. The list is rebuilt every time the event fires.
            InicialValues = new List<TableAdapter>()
            {
                new ClassificationProvisionType()
                {
                    ID = ClassificationProvisionTypeEnum.None,
                    Description = "Não Definido"
                },
                new ClassificationProvisionType()
                {
                    ID = ClassificationProvisionTypeEnum.Centralized,
                    Description = "Centralizado",
                },
                new ClassificationProvisionType()
                {
                    ID = ClassificationProvisionTypeEnum.Sprayed,
                    Description = "Pulverizado"
                }
            };
        }

        public struct Definition
        {
            public readonly static string TableName = Prefix.DefaultTableName("ClassificationProvisionType");
        }
    }
}
