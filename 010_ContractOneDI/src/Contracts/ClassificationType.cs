/*
 * Seeds the classification type lookup for a table-backed domain keyed by ClassificationTypeEnum.
 * The constructor hands the table name to the base class and subscribes a handler to
 * OnBeforeLoadValues. When the event fires, the handler assigns InicialValues five rows, one per
 * listed enum member. Their descriptions come from EnumDescription, so the labels are defined in
 * one place.
 */
using Obberel.DI;
using System.Collections.Generic;
using ContractOne.Common;
namespace ContractOne.DI.Contracts
{
    public class ClassificationType: TableAdapterDomain<ClassificationTypeEnum>
    {
        public ClassificationType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += ClassificationType_OnBeforeLoadValues;
        }

        /// <summary>
        /// This handler is public, so outside code can also call it directly to rebuild
        /// InicialValues with fresh instances. Each new instance subscribes its own handler on
        /// construction.
        /// </summary>
        public void ClassificationType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>()
            {
                new ClassificationType()
                {
                    ID = ClassificationTypeEnum.None,
                    Description = EnumDescription.None
                },
                new ClassificationType()
                {
                    ID = ClassificationTypeEnum.Buy,
                    Description = EnumDescription.Buy,
                },
                new ClassificationType()
                {
                    ID = ClassificationTypeEnum.Sale,
                    Description = EnumDescription.Sale
                },
                new ClassificationType()
                {
                    ID = ClassificationTypeEnum.Rent,
                    Description = EnumDescription.Rent,
                },
                new ClassificationType()
                {
                    ID = ClassificationTypeEnum.Condominium,
                    Description = EnumDescription.Condominium
                }
            };
        }

        public struct Definition
        {
            public readonly static string TableName = Prefix.DefaultTableName("ClassificationType");
        }

        /// <summary>
        /// These labels are static readonly fields read by the handler above. Changing one changes
        /// the Description of the matching seed row the next time InicialValues is rebuilt.
        /// </summary>
        public struct EnumDescription
        {
            public readonly static string None = "Não Definido";
            public readonly static string Buy = "Compra";
            public readonly static string Sale = "Venda";
            public readonly static string Rent = "Aluguel Complementar";
            public readonly static string Condominium = "Condomínio";
        }
    }
}
