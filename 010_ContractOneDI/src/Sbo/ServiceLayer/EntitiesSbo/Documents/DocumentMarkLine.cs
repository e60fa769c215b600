/*
 * One line of a DocumentMark: base document references, item, quantity and price, costing codes,
 * warehouse and unit of measure. It also holds contract and measurement line identifiers and a
 * list of user fields.
 */
using ContractOne.DI.UserFieldsDoc;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents
{
    public class DocumentMarkLine
    {
        /// <summary>
        /// Starts UserFields as an empty list so lines built in code can be added to without a null
        /// check.
        /// </summary>
        public DocumentMarkLine()
        {
            UserFields = new List<UserFieldD>();
        }
        
        public int BaseLine { get; set; }

        public int BaseEntry { get; set; }

        public int BaseType { get; set; }

        public int LineNum { get; set; }

        public int DocEntry { get; set; }

        public string LineStatus { get; set; }

        public string ItemCode { get; set; }

        public string ItemDescription { get; set; }

        /// <summary>
        /// Quantity, UnitPrice and LineTotal are doubles here, whereas the table adapters in this
        /// module use decimal.
        /// </summary>
        public double Quantity { get; set; }

        public double UnitPrice { get; set; }

        public double LineTotal { get; set; }

        public string ProjectCode { get; set; }

        public string Usage { get; set; }
        public string COGSCostingCode { get; set; }
        public string COGSCostingCode2 { get; set; }
        public string COGSCostingCode3 { get; set; }
        public string COGSCostingCode4 { get; set; }
        public string COGSCostingCode5 { get; set; }

        public string WarehouseCode { get; set; }

        public double DiscPrcnt { get; set; }

        public int SalesPersonCode { get; set; }

        public string MeasureUnit { get; set; }

        public int UoMEntry { get; set; }

        public string U_SegRecDLO { get; set; }

        public int U_ContractLineId { get; set; }

        public int U_MeasurementLineId { get; set; }

        public string AccountCode { get; set; }

        /// <summary>
        /// A public field rather than a property, like UserFields on DocumentMark.
        /// </summary>
        public List<UserFieldD> UserFields;
    }
}
