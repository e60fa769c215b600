/*
 * Registers, removes and updates user-defined objects through the DI API's UserObjectsMD, using a
 * count on OUDO to decide whether an object is already there. Add calls AddUdo only when Exists is
 * false, so repeating Add leaves an existing object untouched. AddUdo copies the Udo's flags, then
 * builds form columns, find columns and child tables on one metadata object before a single Add
 * call. Exists, AddUdo, DeleteUdo and UpdateFormSrf each open a connectionControl transaction
 * scope and complete it, and each metadata object is released as a COM object after use.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Infra.Data.UserDataDefinitions;

public class UdoRepository : BaseRepository<Udo>, IUdoRepository
{
    private SboCompany _sboCompany;

    public UdoRepository(IConnectionControl conn, SboCompany sboCompany) : base(conn)
    {
        _sboCompany = sboCompany;
    }

    /// <summary>
    /// Counts OUDO rows with the given Code. Single quotes are doubled so the code can sit inside
    /// the literal, e.g. O'K becomes 'O''K'. A null code gives an empty literal.
    /// </summary>
    public bool Exists(string codeForUdo)
    {
        using var connection = connectionControl.StartTrans();
        var query = ("Select Count('A') AS Count From [OUDO] Where [Code] = '" + codeForUdo?.Replace("'", "''") + "'").ToSQLAnsi();
        var found = _sboCompany.Company.SqlExecuteScalar<int>(query);
        connection.Complete();
       
        return found != 0;
    }

    public void Add(Udo userField)
    {
        if (!Exists(userField.Code))
        {
            AddUdo(userField);
        }
    }

    public void AddUdo(Udo udo)
    {
        using var connection = connectionControl.StartTrans();
        var userObjectMd = _sboCompany.Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD) as UserObjectsMD;

        try
        {
            userObjectMd.Code = udo.Code;
            userObjectMd.Name = udo.Name;
            userObjectMd.TableName = udo.TableName;
            userObjectMd.CanCancel = udo.Cancel;
            userObjectMd.CanClose = udo.Close;
            userObjectMd.CanCreateDefaultForm = udo.CreateDefaultForm;
            userObjectMd.EnableEnhancedForm = udo.EnableEnhancedform;
            userObjectMd.CanDelete = udo.Delete;
            userObjectMd.CanYearTransfer = udo.YearTransfer;
            userObjectMd.ManageSeries = udo.ManageSeries;
            userObjectMd.ObjectType = udo.ObjectType;
            userObjectMd.CanFind = udo.Find;
            CreateDefaultFormIfNeeded(userObjectMd, udo);
            CreateFindFormIfNeeded(userObjectMd, udo);
            CreateUdoFilhosIfNeeded(userObjectMd, udo);

            // FormSRF is set only when text is given; a null or empty value leaves it untouched.
            if (!string.IsNullOrEmpty(udo.FromSrf))
            {
                userObjectMd.FormSRF = udo.FromSrf;
            }

            // A result of 0 means success; any other value becomes an exception carrying the UDO
            // code, the table name and the company's last error.
            var result = userObjectMd.Add();
            if (result == 0) return;
            var msgErrorAdd = $"Criação de UDO [{udo.Code}:{udo.TableName}]";
            _sboCompany.Company.ThrowExceptionForLastError(msgErrorAdd);
        }
        finally
        {
            // Runs on success and on failure alike, so the scope is completed and the metadata
            // object is released even when ThrowExceptionForLastError throws.
            connection.Complete();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(userObjectMd);
        }
    }
    private static void CreateUdoFilhosIfNeeded(UserObjectsMD userObjectMd, Udo udo)
    {
        if (udo.Filhos.IsNullOrEmpty()) return;
        for (var i = 0; i < udo.Filhos.Count; i++)
        {
            var filho = udo.Filhos[i];
            if (i > 0)
            {
                userObjectMd.ChildTables.Add();
            }
            userObjectMd.ChildTables.SetCurrentLine(i);
            userObjectMd.ChildTables.ObjectName = filho.Code;
            userObjectMd.ChildTables.TableName = filho.TableName;
        }
    }
    
    static  void CreateFindFormIfNeeded(UserObjectsMD oUserObjectMd, Udo udo)
    {
        if (udo.Find != BoYesNoEnum.tYES) return;
       
        var addedItens = 1;
       //Este código tabién cria o campo code para o caso de UDT
        if (udo.ObjectType is not BoUDOObjType.boud_Document)
        {
            oUserObjectMd.FindColumns.ColumnAlias = "Code";
            oUserObjectMd.FindColumns.ColumnDescription = "Código";
            oUserObjectMd.FindColumns.Add();

            oUserObjectMd.FindColumns.ColumnAlias = "Name";
            oUserObjectMd.FindColumns.ColumnDescription = "Descrição";
            addedItens = 2;
        }
        else
        {
            oUserObjectMd.FindColumns.ColumnAlias = "DocEntry";
            oUserObjectMd.FindColumns.ColumnDescription = "Código";
        }

        if (udo.Fields == null) return;
       
        for (var i = 0; i < udo.Fields.Count; i++)
        {
            var field = udo.Fields[i];

            oUserObjectMd.FindColumns.Add();
            oUserObjectMd.FindColumns.SetCurrentLine(i + addedItens);
            oUserObjectMd.FindColumns.ColumnAlias = "U_" + field.FieldName;
            oUserObjectMd.FindColumns.ColumnDescription = field.FieldDescription;
        }
    }
    
    /// <summary>
    /// Mirrors CreateFindFormIfNeeded for FormColumns, runs only when CreateDefaultForm is tYES,
    /// and sets SonNumber to 0 on each field column.
    /// </summary>
    private void CreateDefaultFormIfNeeded(UserObjectsMD userObjectMd, Udo udo)
    {
        if (udo.CreateDefaultForm != BoYesNoEnum.tYES) return;
       
        var addedItens = 1;
       //Este código tabén cria o campo code para o caso de UDT
        if (udo.ObjectType is not BoUDOObjType.boud_Document)
        {
            userObjectMd.FormColumns.FormColumnAlias = "Code";
            userObjectMd.FormColumns.FormColumnDescription = "Código";
            userObjectMd.FormColumns.Add();

            userObjectMd.FormColumns.FormColumnAlias = "Name";
            userObjectMd.FormColumns.FormColumnDescription = "Descrição";
            addedItens = 2;
        }
        else
        {
            userObjectMd.FormColumns.FormColumnAlias = "DocEntry";
            userObjectMd.FormColumns.FormColumnDescription = "Código";
        }

        if (udo.Fields == null) return;
       
        for (var i = 0; i < udo.Fields.Count; i++)
        {
            var field = udo.Fields[i];

            userObjectMd.FormColumns.Add();
            userObjectMd.FormColumns.SetCurrentLine(i + addedItens);
            userObjectMd.FormColumns.FormColumnAlias = "U_" + field.FieldName;
            userObjectMd.FormColumns.FormColumnDescription = field.FieldDescription;
            userObjectMd.FormColumns.SonNumber = 0;
        }
    }

    /// <summary>
    /// Returns silently when the object is absent, either by the OUDO count or by GetByKey;
    /// otherwise a nonzero Remove result throws with the code and the last error.
    /// </summary>
    public void DeleteUdo(string codeForUdo)
    {
        using var connection = connectionControl.StartTrans();
        if (!Exists(codeForUdo)) return;
        var udoMd = _sboCompany.Company.GetUserObjectMd();
        try
        {
            if (!udoMd.GetByKey(codeForUdo)) return;
            var result = udoMd.Remove();
            if (result == 0) return;
            var msgErrorAdd = "Remoção do UDO [" + codeForUdo + "]";
            _sboCompany.Company.ThrowExceptionForLastError(msgErrorAdd);
        }
        finally
        {
            connection.Complete();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(udoMd);
        }
    }

    public void UpdateFormSrf(string codeForUdo, string xmlFormSrf)
    {
        using var connection = connectionControl.StartTrans();
        if (!Exists(codeForUdo)) return;
        var udoMd = _sboCompany.Company.GetUserObjectMd();
        try
        {
            if (!udoMd.GetByKey(codeForUdo)) return;
            
            // Compares the stored and new XML after stripping the exact sequence \n\r and skips
            // Update when they match; other line-ending forms such as \r\n stay in place and count
            // in the comparison.
            if (udoMd.FormSRF.Replace("\n\r", "")== xmlFormSrf.Replace("\n\r", "")) return;
            udoMd.FormSRF = xmlFormSrf;
            var updateResult = udoMd.Update();
            if (updateResult == 0) return;
            var msgErrorAdd = "Atualização do FormSRF do UDO [" + codeForUdo + "]";
            _sboCompany.Company.ThrowExceptionForLastError(msgErrorAdd);
        }
        finally
        {
            connection.Complete();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(udoMd);
        }
    }

    /// <summary>
    /// No column mappings are registered; this repository works through DI API objects and SQL
    /// text.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
