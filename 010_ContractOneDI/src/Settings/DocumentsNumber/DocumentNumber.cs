/*
 * Holds one document numbering setting (code, initial and next number, prefix, digit count and
 * object type) and describes its table's columns for the table adapter layer. Validate checks the
 * values before use, and CanUpdateInitialNumber guards changes to the starting number. The two
 * dictionary methods supply object-type choices: one is read from ObjectTypeDocument rows, the
 * other is a fixed list of SAP Business One purchasing object types.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;
using SAPbobsCOM;
using System.Data;

namespace ContractOne.DI.Settings.DocumentsNumber;

public class DocumentNumber
{
    /// <summary>
    /// The table name is "DocNumber" passed through DefaultTableName and then upper-cased, computed
    /// once when the struct is first used.
    /// </summary>
    public struct Definition { public static string TableName = "DocNumber".DefaultTableName().ToUpper(); }

    public struct FieldsName
    {
        public static string
            Code = "Code",
            InitialNumber = "InitialNumber",
            NextNumber = "NextNumber",
            BeginString = "BeginString",
            NumDigits = "NumDigits",
            ObjType = "ObjType";
    }

    public  struct FieldsDescription
    {
        public static string
            Code = "Código".i18n(),
            InitialNumber = "Número Inicial".i18n(),
            NextNumber = "Próximo Número".i18n(),
            BeginString = "Prefixo".i18n(),
            NumDigits = "Quantidade de Dígitos".i18n(),
            ObjType = "Tipo de Documento".i18n();
    }

    public string Code { get; set; }
    public int InitialNumber { get; set; }
    public int NextNumber { get; set; }
    public string BeginString { get; set; }
    public int NumDigits { get; set; }
    public int ObjType { get; set; }

    /// <summary>
    /// A typed view over ObjType. The cast does no range check, so any stored integer becomes a
    /// BoObjectTypes value, even one with no defined member.
    /// </summary>
    public BoObjectTypes ObjTypeEnum { get { return (BoObjectTypes)ObjType; } set { ObjType = (int)value; } }

    public TableAdapterFieldCollection GetTableAdapterField() => [
        new TableAdapterField(FieldsName.Code, FieldsDescription.Code, DbType.String),
        new TableAdapterField(FieldsName.InitialNumber, FieldsDescription.InitialNumber, DbType.Int32),
        new TableAdapterField(FieldsName.NextNumber, FieldsDescription.NextNumber, DbType.Int32),
        new TableAdapterField(FieldsName.BeginString, FieldsDescription.BeginString, DbType.String),
        new TableAdapterField(FieldsName.NumDigits, FieldsDescription.NumDigits, DbType.Int32),
        new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32),
    ];

    /// <summary>
    /// Builds the choices from ObjectTypeDocument rows whose ID is Contract or RequestPurchase,
    /// keyed by the ID column value and labelled by Description.
    /// </summary>
    public Dictionary<object, string> GetObjTypesDictionary()
    {
        var tempObjectTypeDocument = DBContractOne.CreateObject<ObjectTypeDocument>();
        var query = new TableQuery(tempObjectTypeDocument, false);
        query.Where.Add(new QueryParam(tempObjectTypeDocument.Collumns[TableAdapterDomain<ObjectTypeDocumentEnum>.FieldsName.ID], ObjectTypeDocumentEnum.Contract));
        // The Or relationship makes this condition an alternative to the first, so rows matching
        // either ID are returned.
        query.Where.Add(new QueryParam(tempObjectTypeDocument.Collumns[TableAdapterDomain<ObjectTypeDocumentEnum>.FieldsName.ID], ObjectTypeDocumentEnum.RequestPurchase) { Relationship = eRelationship.Or });
        var table = tempObjectTypeDocument.GetData(query);
        // ToDictionary throws if two rows share an ID, and the keys stay as the boxed column
        // values.
        var dictionary = table.AsEnumerable().ToDictionary(row => row.Field<object>(TableAdapterDomain<ObjectTypeDocumentEnum>.FieldsName.ID),
               row => row.Field<string>(TableAdapterDomain<ObjectTypeDocumentEnum>.FieldsName.Description));
        return dictionary;
    }

    /// <summary>
    /// Fixed list keyed by the integer values of four SAP purchasing object types, the same form
    /// ObjType stores, with translated labels.
    /// </summary>
    public Dictionary<object, string> GetObjTypesSboDictionary() => new()
    {
        { (int)BoObjectTypes.oPurchaseRequest , "Requisição de Compra".i18n()},
        { (int)BoObjectTypes.oPurchaseOrders , "Pedido de Compra".i18n()},
        { (int)BoObjectTypes.oPurchaseInvoices , "Nota Fiscal de Entrada".i18n()},
        { (int)BoObjectTypes.oPurchaseDownPayments , "Adiantamento de Fornecedor".i18n()},
    };

    /// <summary>
    /// Checks run in order and the first failure throws, so a call reports one problem. Zero passes
    /// for InitialNumber and NextNumber but fails for NumDigits and ObjType; for example,
    /// InitialNumber = 0 passes while NumDigits = 0 throws.
    /// </summary>
    public void Validate()
    {
        if (InitialNumber < 0) throw new Exception("{0} não informado ou negativo".i18n(FieldsDescription.InitialNumber));
        if (NextNumber < 0) throw new Exception("{0} não informado ou negativo".i18n(FieldsDescription.NextNumber));
        if (Verify.IsNullOrEmpty(BeginString)) throw new Exception("{0} não informado".i18n(FieldsDescription.BeginString));
        if (Verify.IsNullOrZero(NumDigits)) throw new Exception("{0} não informado".i18n(FieldsDescription.NumDigits));
        if (Verify.IsNullOrZero(this.ObjType)) throw new Exception("{0} não informado".i18n(FieldsDescription.ObjType));
    }

    /// <summary>
    /// Allows keeping or raising the initial number only: with InitialNumber 100, a new value of
    /// 100 or 150 returns true, while 99 returns false.
    /// </summary>
    public bool CanUpdateInitialNumber(int newInitialNumber)
    {
        return InitialNumber <= newInitialNumber;
    }

}
