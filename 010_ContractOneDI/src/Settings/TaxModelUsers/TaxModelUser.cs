/*
 * Stores a record that links a company, a usage id and a fiscal sequence code, in a TableAdapter
 * table named through Prefix.DefaultTableName. The persisted values live in TableAdapterField
 * instances that the properties read and write. The same check runs before every add and update.
 * It rejects missing values, and it rejects a usage that another record of the same company
 * already holds. Helper methods query usage and nota fiscal sequence data of a given company
 * database to build lookup dictionaries and to fill SapUseDesc and SeqDesc, which have no backing
 * field. GetAllBy joins the three tables and copies the joined description columns into the loaded
 * records.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using Obberel.DI.B1.Usages;
using Obberel.Framework;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using LanguageExtension = ContractOne.Common.Localizations.LanguageExtension;
using Name = ContractOne.DI.Settings.TaxModelUsers.TaxModelUser.FieldsName;
using FieldsDescription = ContractOne.DI.Settings.TaxModelUsers.TaxModelUser.FieldsDescription;

namespace ContractOne.DI.Settings.TaxModelUsers;
public class TaxModelUser : TableAdapter
{
    private readonly TableAdapterField m_Id = new TableAdapterField
        (Name.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_CompanyId = new TableAdapterField
        (Name.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
    private readonly TableAdapterField m_SapUseId = new TableAdapterField
        (Name.SapUseId, FieldsDescription.SapUseId, DbType.Int32);
    private readonly TableAdapterField m_SeqCode = new TableAdapterField
        (Name.SeqCode, FieldsDescription.SeqCode, DbType.Int16);

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("TaxModelUser");

    }
    /// <summary>
    /// SapUseDesc and SeqDesc have no TableAdapterField. They are used only as the column names
    /// that FillByDataTable reads from the query result.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string SapUseId = "SapUseId";
        public static readonly string SeqCode = "SeqCode";
        public static readonly string SapUseDesc = "SapUseDesc";
        public static readonly string SeqDesc = "SeqDesc";
    }

    /// <summary>
    /// These static readonly texts are computed once, when the struct's statics are first
    /// initialized. They therefore keep the language that was active at that moment.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = LanguageExtension.i18n("Id");
        public static readonly string CompanyId = LanguageExtension.i18n("Entidade");
        public static readonly string SapUseId = LanguageExtension.i18n("Cód. Utilização");
        public static readonly string SeqCode = LanguageExtension.i18n("Cód. Sequência");
        public static readonly string SapUseDesc = LanguageExtension.i18n("Utilização Desc.");
        public static readonly string SeqDesc = LanguageExtension.i18n("Sequência Desc.");
    }

    /// <summary>
    /// These are plain properties, not persisted fields. They are filled by FillDescriptions or
    /// FillByDataTable, or copied from another record.
    /// </summary>
    public string SapUseDesc { get; set; }
    public string SeqDesc { get; set; }

    public TaxModelUser()
       : base(Definition.TableName, true)
    {
        OnBeforeAdd += TaxModelUser_OnBeforeAdd;
        // The same validation runs before an update, so an invalid update is not written.
        OnBeforeUpdate += TaxModelUser_OnBeforeAdd;
    }

    /// <summary>
    /// A SapUseId of 0 is rejected only when Verify.IsBrCompany is true, while a SeqCode of 0 is
    /// always rejected. The loop then throws if another record of the same company already uses
    /// this SapUseId. For example, if record 5 of company 1 has usage 10, a new record for company
    /// 1 with usage 10 throws. Updating record 5 itself passes, because its Id is equal.
    /// </summary>
    private void TaxModelUser_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        if (SapUseId == 0 && Verify.IsBrCompany())
            throw new Exception(LanguageExtension.i18n("Utilização não pode ser nula!"));

        if (SeqCode == 0)
            throw new Exception(LanguageExtension.i18n("Sequência não pode ser nula!"));

        // Every stored record is loaded and compared in memory on each add or update, whatever its
        // company.
        var allModelUsers = DBContractOne.GetAll<TaxModelUser>();
        foreach (var modelUser in allModelUsers)
        {
            if (modelUser.SapUseId == SapUseId && modelUser.Id != Id && modelUser.CompanyId == CompanyId)
                throw new Exception(LanguageExtension.i18n("Utilização já está em uso!"));
        }
    }

    public int Id
    {
        get => this.m_Id.GetInt32();
        set => this.m_Id.Value = value;
    }

    public int CompanyId
    {
        get => this.m_CompanyId.GetInt32();
        set => this.m_CompanyId.Value = value;
    }

    public int SapUseId
    {
        get => this.m_SapUseId.GetInt32();
        set => this.m_SapUseId.Value = value;
    }

    public short SeqCode
    {
        get => this.m_SeqCode.GetInt16();
        set => this.m_SeqCode.Value = value;
    }

    /// <summary>
    /// Keys are boxed short values. A boxed short does not equal a boxed int, so a lookup must use
    /// a short key to find an entry. A duplicate SeqCode in the query result makes Dictionary.Add
    /// throw.
    /// </summary>
    public Dictionary<object, string> GetNotaFiscalSeqDictionary(string companyDb)
    {
        var notaFiscalSeq = new NotaFiscalSequence(companyDb);
        var tableQuery = new TableQuery(notaFiscalSeq, false);

        var collection = notaFiscalSeq.FillCollection<NotaFiscalSequence>(tableQuery);

        Dictionary<object, string> dictionary = new();
        foreach (var item in collection)
            dictionary.Add(item.SeqCode.To<short>(), item.SeqName);

        return dictionary;
    }

    /// <summary>
    /// Keyed by each usage's ID. A duplicate ID in the result makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<object, string> GetUsageDictionary(string companyDb)
    {
        var usage = new Usage(companyDb);
        var tableQuery = new TableQuery(usage, false);

        var collection = usage.FillCollection<Usage>(tableQuery);

        Dictionary<object, string> dictionary = new();
        foreach (var item in collection)
            dictionary.Add(item.ID, item.UsageName);

        return dictionary;
    }
    /// <summary>
    /// SapUseId and SeqCode must be set before the call. If the usage key or the sequence is not
    /// found, the matching description keeps its previous value.
    /// </summary>
    public void FillDescriptions(string companyDb)
    {
        var usage = new Usage(companyDb);
        var sequence = GetFiscalSeq(companyDb, SeqCode);

        if (usage.GetByKey(SapUseId))
            SapUseDesc = usage.UsageName;

        if (sequence != null)
            SeqDesc = sequence.SeqName;
    }

    /// <summary>
    /// Filters the sequence table on SeqCode. Returns the first match, or null when none exists.
    /// </summary>
    public NotaFiscalSequence GetFiscalSeq(string companyDb, short seqCode)
    {
        var notaFiscalSeq = new NotaFiscalSequence(companyDb);
        var tableQuery = new TableQuery(notaFiscalSeq, false);

        tableQuery.Where.Add(new(notaFiscalSeq.Collumns[NotaFiscalSequence.FieldsName.SeqCode], seqCode));
        var collection = notaFiscalSeq.FillCollection<NotaFiscalSequence>(tableQuery);

        return collection.FirstOrDefault();
    }

    /// <summary>
    /// Queries this table as T0 and joins usage as T1 on SapUseId equal to the usage ID. It also
    /// joins the nota fiscal sequence as T2 on SeqCode. The usage name and sequence name columns
    /// are added, and the result is filtered to the given companyId.
    /// </summary>
    public List<TaxModelUser> GetAllBy(string companyDb, int companyId)
    {
        var taxModelUser = DBContractOne.CreateObject<TaxModelUser>();
        var usage = new Usage(companyDb);
        var notaFiscalSequence = new NotaFiscalSequence(companyDb);

        var taxModelQuery = new TableQuery(taxModelUser, true, "T0");
        var usageQuery = new TableQuery(usage, false, "T1");
        var notaFiscalSeqQuery = new TableQuery(notaFiscalSequence, false, "T2");

        taxModelQuery.Fields.Add(usage.Collumns[Usage.FieldsName.Usage]);
        taxModelQuery.Fields.Add(notaFiscalSequence.Collumns[NotaFiscalSequence.FieldsName.SeqName]);

        taxModelQuery.Joins.Add(new(usageQuery, new()
        {
            new QueryParam(this.m_SapUseId)
            {
                Value1Column = new QueryParam(usage.Collumns[Usage.FieldsName.ID])
            },
        }));
        taxModelQuery.Joins.Add(new(notaFiscalSeqQuery, new()
        {
            new QueryParam(this.m_SeqCode)
            {
                Value1Column = new QueryParam(notaFiscalSequence.Collumns[NotaFiscalSequence.FieldsName.SeqCode])
            },
        }));

        taxModelQuery.Where.Add(new QueryParam(m_CompanyId, companyId));

        // FillCollection builds the records from the rows. The description columns are not fields,
        // so FillByDataTable copies them afterwards.
        var dataTable = taxModelUser.GetData(taxModelQuery);
        var modelUsers = taxModelUser.FillCollection<TaxModelUser>(dataTable.Rows);
        FillByDataTable(dataTable, modelUsers);
        return modelUsers;
    }

    /// <summary>
    /// Matches each row to a loaded record by Id and skips rows without a match. Field&lt;int&gt;
    /// throws if the Id column is null. Each row searches the whole list, so the work grows with
    /// the square of the row count.
    /// </summary>
    private void FillByDataTable(DataTable dataTable, List<TaxModelUser> modelUsers)
    {
        foreach (DataRow row in dataTable.Rows)
        {
            var item = modelUsers.FirstOrDefault(c => c.Id.Equals(row.Field<int>(Name.Id)));

            if (item is null)
                continue;

            item.SapUseDesc = row[Name.SapUseDesc].To<string>();
            item.SeqDesc = row[Name.SeqDesc].To<string>();
        }
    }
}
