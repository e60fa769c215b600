using System.Collections.Generic;

namespace ContractOne.Domain.Sbo.UserDataDefinitions;

/// <summary>
/// One user-defined object of the ERP to create: its table, its abilities, its child tables
/// (Filhos) and the fields of its search and default form.
/// </summary>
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
    public string FromSrf { get; set; }
    public List<Udo> Filhos { get; set; } = new List<Udo>();
    public List<UserField> Fields { get; set; } = new List<UserField>();
}
