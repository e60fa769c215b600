/*
 * Adds seven optional user fields to table OPOR in one AddUserField call. They are an alphanumeric
 * ContractOriginId of up to 50 characters, four Y/N flags (ProBonoRelation, ExpensesRefund,
 * AllowAdvance, Royalties) and two memo fields (ObjectContract, Fine) of size 4000. Unlike the
 * OQUT and QUT1 migrations, Up binds no query after adding them.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161213090201)]
public class _20161213090201_Create_ContractFields_In_OPOR : MigrationSbo
{
    public QueryUserService serv = new (new SboRepository());
    public static readonly string tableName = "OPOR";

    public override void Down()
    {

    }

    public override void Up()
    {
        // The seven definitions are built on each call and passed as one array, in the order
        // listed.
        AddUserField(new[] {
            GetContractOriginId(),GetProBonoRelation(),GetExpensesRefund(),GetObjectContract(),GetFine(),
            GetAllowAdvance(),GetRoyalties()
        });

    }

    /// <summary>
    /// Alphanumeric with width 50, wider than the numeric id fields elsewhere, so origin numbers
    /// can hold letters and separators.
    /// </summary>
    private UserField GetContractOriginId()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "ContractOriginId",
            FieldDescription = "Nº de Origem do Contrato",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 50
        };
    }

    /// <summary>
    /// Flag fields use EditSize 1 because each ValidValues key, N or Y, is one character long.
    /// </summary>
    private UserField GetProBonoRelation() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "ProBonoRelation",
            FieldDescription = "Relação Pro Bono",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"N","Não" },
                {"Y", "Sim" }
            }
        };
    }
    private UserField GetExpensesRefund() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "ExpensesRefund",
            FieldDescription = "Permitir Reembolso de Despesas",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"N","Não" },
                {"Y", "Sim" }
            }
        };
    }
    /// <summary>
    /// The size 4000 is the one SqlFormat.FormatFieldsBlob matches when it picks columns to cast to
    /// NVARCHAR(4000) on HANA.
    /// </summary>
    private UserField GetObjectContract() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "ObjectContract",
            FieldDescription = "Objeto do contrato",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Memo,
            EditSize = 4000
        };
    }
    /// <summary>
    /// Same memo layout as ObjectContract: free text up to the memo size, rather than a fixed code.
    /// </summary>
    private UserField GetFine() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "Fine",
            FieldDescription = "Multa",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Memo,
            EditSize = 4000
        };
    }
    /// <summary>
    /// Another N/Y flag; its key set and width match ProBonoRelation and ExpensesRefund.
    /// </summary>
    private UserField GetAllowAdvance() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "AllowAdvance",
            FieldDescription = "Permitir Adiantamento",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"N","Não" },
                {"Y", "Sim" }
            }
        };
    }
    /// <summary>
    /// The Royalties flag; its free-text companion RoyaltiesDesc is added to OPOR by a separate
    /// migration with a higher number.
    /// </summary>
    private UserField GetRoyalties() {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "Royalties",
            FieldDescription = "Royalties",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"N","Não" },
                {"Y", "Sim" }
            }
        };
    }
}
