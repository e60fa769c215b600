/*
 * Holds the settings that AddUdo copies onto a UserObjectsMD object, together with the child
 * entries and user fields that become its child tables and its form and find columns.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Migration.SBO
{
    public class Udo
    {
        public string TableName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public SAPbobsCOM.BoYesNoEnum Cancel { get; set; }
        public SAPbobsCOM.BoYesNoEnum Close { get; set; }
        public SAPbobsCOM.BoYesNoEnum CreateDefaultForm { get; set; }
        public SAPbobsCOM.BoYesNoEnum Delete { get; set; }
        public SAPbobsCOM.BoYesNoEnum Find { get; set; }
        public SAPbobsCOM.BoYesNoEnum YearTransfer { get; set; }
        public SAPbobsCOM.BoYesNoEnum ManageSeries { get; set; }
        public SAPbobsCOM.BoUDOObjType ObjectType { get; set; }
        public SAPbobsCOM.BoYesNoEnum EnableEnhancedform { get; set; }
        public string TabelaPai { get; set; }
        public string FromSrf { get; set; }
        public List<Udo> ListaUdos { get; set; }
        /// <summary>
        /// Each child fills one ChildTables line with its Code and TableName, in list order.
        /// </summary>
        public List<Udo> Filhos { get; set; }
        /// <summary>
        /// Each field adds one "U_"-prefixed find column and one form column after the fixed
        /// Code/Name or DocEntry columns.
        /// </summary>
        public List<UserField> Fields { get; set; }
    }
}
