/*
 * Defines the reference-document types as a table adapter over DocRefTypeEnum, whose table name
 * comes from Definition. It supplies four fixed rows, each an enum ID with a Portuguese
 * description, through a handler registered on the base's before-load event.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Importations
{
    public class DocRefType : Obberel.DI.TableAdapterDomain<DocRefTypeEnum>
    {
        public DocRefType() : base(Definition.TableName)
        {
            base.OnBeforeLoadValues += new Obberel.DI.TableAdapterEventHandler(IntegrationType_OnBeforeLoadValues);
        }

        /// <summary>
        /// Runs when the base raises OnBeforeLoadValues, and replaces InicialValues with a new list
        /// holding one row per enum member: None, Contract, Additive and Measurement.
        /// </summary>
        void IntegrationType_OnBeforeLoadValues(object sender, Obberel.DI.TableAdapterEventArgs e)
        {
            base.InicialValues = new List<Obberel.DI.TableAdapter>()
            {
                new DocRefType() { ID = DocRefTypeEnum.None, Description = "Não Definido" },
                new DocRefType() { ID = DocRefTypeEnum.Contract, Description = "Contrato" },
                new DocRefType() { ID = DocRefTypeEnum.Additive, Description = "Aditivo"},
                new DocRefType() { ID = DocRefTypeEnum.Measurement, Description = "Medição"},
            };
        }

        public struct Definition
        {
            /// <summary>
            /// The base name passes through the domain prefix helper, so the stored table name is
            /// the prefixed form.
            /// </summary>
            public static readonly string TableName = ContractOne.Domain.Prefix.DefaultTableName("DocRefType");
        }
    }
}
