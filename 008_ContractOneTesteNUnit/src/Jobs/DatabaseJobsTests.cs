/*
 * Tests the program's start, contract saving and a purchase order against the company database,
 * and supplies NewContract and AddClassification to the other job tests. The schema test removes
 * the stored version record so that the next start must update. It then checks that the version
 * comes back, that each declared migration has a row in the version table, and that a further
 * start reports no update. The contract tests run inside a transaction that is never completed.
 * The purchase order test instead removes its order in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Approvals.Documents;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DependencyInjection;
using FluentMigrator;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The jobs that rest on the company database, through the program's own start and code, against the database and
/// DI API stand-ins. Each test starts the program's way and leaves the database as it found it.
/// </summary>
[TestFixture, NonParallelizable]
public class DatabaseJobsTests
{
    /// <summary>
    /// This is the name under which the stored schema version is kept.
    /// </summary>
    private const string AssemblyName = "ContractOne.DI";

    [Test]
    public void Start_updates_the_schema_runs_every_migration_and_a_second_start_changes_nothing()
    {
        ProgramStart.Start(out _);
        // Forget the stored version, as Startup.RemoveLastVersion does after a failed migration: the next start updates.
        var stored = DBContractOne.Instance.GetStoredVersion(AssemblyName);
        var version = new AppVersion { DBName = DBContractOne.Instance.DataBaseName };
        Assert.That(version.GetByKey(AssemblyName, stored.ToString()), Is.True);
        version.Remove();

        // The start sets updated to whether it ran the update. It is expected true here because
        // the record was removed.
        ProgramStart.Start(out var updated);
        Assert.That(updated, Is.True);
        // After updating, the start stores the same version it held before the record was removed.
        Assert.That(DBContractOne.Instance.GetStoredVersion(AssemblyName), Is.EqualTo(stored));
        Assert.That(Connection.Instance.ExistsColumn("SBO_TEST_DEMO", Contract.Definition.TableName, Contract.FieldsName.CardCode), Is.True);
        // Collects the Version of each MigrationAttribute declared in the assembly that defines
        // VersionTable.
        var migrations = typeof(VersionTable).Assembly.GetTypes()
            .Select(t => t.GetCustomAttributes(typeof(MigrationAttribute), false).Cast<MigrationAttribute>().FirstOrDefault())
            .Where(m => m != null).Select(m => m.Version).ToList();
        var applied = Connection.Instance.SqlServerQuery($@"SELECT ""Version"" FROM ""{new VersionTable().TableName}""").Rows
            .Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r[0])).ToList();
        // The version table may hold more rows than these, but every declared migration must
        // appear in it.
        Assert.That(applied, Is.SupersetOf(migrations));

        // With the version stored again, this start must report that it updated nothing.
        ProgramStart.Start(out var again);
        Assert.That(again, Is.False);
    }

    /// <summary>
    /// Builds an unsaved provider contract for partner F0001 with one instalment line of 2 units at
    /// 10 and 3 monthly instalments. Callers add it themselves.
    /// </summary>
    internal static Contract NewContract(Classification classification)
    {
        var contract = DBContractOne.CreateObject<Contract>();
        contract.CardCode = "F0001";
        contract.CardName = "Fornecedor";
        contract.ContractTypeEnum = ContractTypeEnum.Provider;
        contract.ClassificationId = classification.Id;
        // A fresh eight-character suffix makes each alternate number unique, so CountContracts
        // finds only this contract.
        contract.AlternateNumber = "JOBS-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        contract.Currency = "R$";
        // Dates are relative to today: the start is tomorrow, the conclusion in 10 months and the
        // end in 20 months.
        contract.DateStart = DateTime.Today.AddDays(1);
        contract.DateEnd = DateTime.Today.AddMonths(20);
        contract.DateConclusion = DateTime.Today.AddMonths(10);
        contract.GroupNum = 1;
        contract.CompanyId = 1;
        contract.Lines.Add(new ContractLine
        {
            ItemCode = "SRV001", ItemName = "Servico", Quantity = 2, PriceUnit = 10m, MeasureUnitId = "UN", UsageId = 12,
            MeasurementByEnum = MeasurementByEnum.ByValue, BillingTypeEnum = BillingTypeEnum.Installment,
            RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly, DueDateBase = DateTime.Today.AddMonths(1), InstallmentsTotal = 3
        });
        // Builds the line's instalments from the fields above. The tests expect sequences 1, 2 and
        // 3.
        contract.Lines[0].RefreshInstallments();
        return contract;
    }

    /// <summary>
    /// Adds a Buy classification at once so its Id exists before a contract refers to it. Inside a
    /// caller's uncompleted transaction, it rolls back too.
    /// </summary>
    internal static Classification AddClassification()
    {
        var classification = DBContractOne.CreateObject<Classification>();
        classification.Name = "Jobs";
        classification.TypeEnum = ClassificationTypeEnum.Buy;
        classification.Add();
        return classification;
    }

    /// <summary>
    /// Counts the stored contracts whose AlternateNumber equals the given value.
    /// </summary>
    private static int CountContracts(string alternateNumber) =>
        DBContractOne.GetAll<Contract>(new KeyValuePair<string, object>(Contract.FieldsName.AlternateNumber, alternateNumber)).Count;

    [Test]
    public void A_contract_saved_as_the_contract_screen_saves_it_is_read_back_from_its_table()
    {
        ProgramStart.Start(out _);
        var service = AppContractOneKernel.Resolve<IContractService>(this);
        // ContractForm.Save: ValidFields and the service's Add in one transaction; left uncompleted, it rolls back.
        using (TransManager.GetTrans())
        {
            var contract = NewContract(AddClassification());
            // The contract is validated against the current settings before it is added.
            contract.ValidFields(Setting.GetSetting());
            service.Add(contract);

            var read = DBContractOne.GetByKey<Contract>(contract.Id);
            Assert.That(read.AlternateNumber, Is.EqualTo(contract.AlternateNumber));
            Assert.That(read.CardCode, Is.EqualTo("F0001"));
            // The save's new-record steps ran: the creator is the logged user.
            Assert.That(read.UserName, Is.EqualTo("manager"));
            // The line reads back with its item and its quantity of 2.
            Assert.That(read.Lines.Select(l => (l.ItemCode, l.Quantity)), Is.EqualTo(new[] { ("SRV001", 2m) }));
            // The total the line's balance gives is stored with the contract (the approval reads it), and the line's
            // instalments are stored with the line.
            Assert.That(new ApprovalContractService().GetTotalForAprove(contract.Id), Is.EqualTo(20m));
            Assert.That(read.Lines[0].GetInstallments().Select(i => i.Sequence), Is.EqualTo(new[] { 1, 2, 3 }));
        }
    }

    [Test]
    public void A_draft_edited_as_the_contract_screen_saves_it_stores_the_new_total()
    {
        ProgramStart.Start(out _);
        var service = AppContractOneKernel.Resolve<IContractService>(this);
        using (TransManager.GetTrans())
        {
            var contract = NewContract(AddClassification());
            service.AddDraft(contract);
            // ContractForm's OK on a draft: UpdateDraft. The line's balance is built again from 3 x 10.
            var read = DBContractOne.GetByKey<Contract>(contract.Id);
            read.Lines[0].Quantity = 3;
            // It is the reread copy that is saved, not the object first added as a draft.
            service.UpdateDraft(read);
            Assert.That(new ApprovalContractService().GetTotalForAprove(contract.Id), Is.EqualTo(30m));
        }
    }

    [Test]
    public void A_contract_without_a_partner_is_refused_by_the_save_itself()
    {
        ProgramStart.Start(out _);
        var service = AppContractOneKernel.Resolve<IContractService>(this);
        using (TransManager.GetTrans())
        {
            var contract = NewContract(AddClassification());
            // An empty card code is the only change from an otherwise valid contract.
            contract.CardCode = "";
            // Without the screen's own check first, the adapter's OnBeforeAdd still refuses it: nothing is written.
            Assert.Throws<NotPartnerSettedException>(() => service.Add(contract));
            // Zero rows with this unique alternate number show that the refused add wrote nothing.
            Assert.That(CountContracts(contract.AlternateNumber), Is.Zero);
        }
    }

    [Test]
    public void A_purchase_order_added_through_the_DI_API_is_read_back_from_OPOR()
    {
        ProgramStart.Start(out _);
        var repository = new SboRepository();
        var order = repository.CreateDocument(BoObjectTypes.oPurchaseOrders);
        order.CardCode = "F0001";
        order.Lines.ItemCode = "SRV001";
        order.Lines.Quantity = 3;
        order.Lines.Price = 5;
        repository.Add(order);
        // The key is read right after Add, before any other document is added.
        var key = repository.GetNewObjectKey();
        // The try begins only after the add, so a failed add leaves nothing for the finally to
        // remove.
        try
        {
            var read = new Document("SBO_TEST_DEMO", eDocumentObjectType.oPurchaseOrders);
            Assert.That(read.GetByKey(key), Is.True);
            read.FillLines(true);
            Assert.That(read.CardCode, Is.EqualTo("F0001"));
            // 3 units at 5 give a document total of 15.
            Assert.That(read.DocTotal, Is.EqualTo(15m));
            Assert.That(read.Lines.Select(l => l.ItemCode), Is.EqualTo(new[] { "SRV001" }));
            // A key that names no document is refused with the project's message, not handed back empty.
            Assert.Throws<Exception>(() => repository.GetByKey(BoObjectTypes.oPurchaseOrders, key + 1000));
        }
        finally
        {
            // A fresh document object looks up the order, and the order is removed only if the key
            // still names it.
            var written = repository.CreateDocument(BoObjectTypes.oPurchaseOrders);
            if (written.GetByKey(key)) written.Remove();
        }
    }
}
