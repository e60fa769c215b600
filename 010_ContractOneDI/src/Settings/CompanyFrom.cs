/*
 * Domain table keyed by CompanyFromEnum whose default rows are supplied just before values load.
 * The handler assigns InicialValues a fresh list of three entries: None plus two company-source
 * values.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Settings
{
    public class CompanyFrom : TableAdapterDomain<CompanyFromEnum>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public CompanyFrom() : base(Definition.TableName) 
        {
            OnBeforeLoadValues += CompanyFrom_OnBeforeLoadValues;
        }

        public void CompanyFrom_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each run replaces the list rather than appending to it, so the three defaults never
            // pile up across repeated loads.
            InicialValues = new List<TableAdapter>() {
                new CompanyFrom(){ ID = CompanyFromEnum.None, Description = "Não Definido"},
                new CompanyFrom(){ ID = CompanyFromEnum.SboCompany, Description = "Empresas do SAP"},
                new CompanyFrom(){ ID = CompanyFromEnum.TaxOne, Description = "Empresas do TaxOne"},
            };
        }

        /// <summary>
        /// Descrição da tabela
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CompanyFrom");
        }
    }
}
