/*
 * Domain table of freight types keyed by TypeFreightEnum. Before values load, its handler supplies
 * four defaults, CIF, FOB, CIV and FREE, each with a description of who bears the freight. The
 * copy constructor chains to the default one, so copies also carry that handler before CopyBy
 * fills them.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    /// <summary>
    /// UDT TypeFreight
    /// </summary>
    public class TypeFreight : TableAdapterDomain<TypeFreightEnum>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public TypeFreight() : base(Definition.TableName) {
            OnBeforeLoadValues += TypeFreight_OnBeforeLoadValues;
        }

        /// <summary>
        /// Valores iniciais
        /// </summary>
        private void TypeFreight_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Assigning a fresh list on each run keeps the defaults at four entries however often
            // the event is raised.
            InicialValues = new List<TableAdapter>() {
                new TypeFreight(){ ID = TypeFreightEnum.CIF, Description = "Por conta do emitente"},
                new TypeFreight(){ ID = TypeFreightEnum.FOB, Description = "Por conta do destinatário/remetente"},
                new TypeFreight(){ ID = TypeFreightEnum.CIV, Description = "Por conta de terceiros"},
                new TypeFreight(){ ID = TypeFreightEnum.FREE, Description = "Sem cobrança de frete"},
            };
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public TypeFreight(TypeFreight pTypeFreight) : this() => CopyBy(pTypeFreight);

        /// <summary>
        /// Descrição da tabela
        /// </summary>
        public new struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TypeFreight");
        }
    }
}
