/*
 * Checks the item replacement service's return of a delivered serial. A goods receipt brings a
 * unique serial of MAT002 into stock, a delivery sends it out, and AddDevolution makes the return.
 * The return line must point at the delivery, store no usage, carry unit UN and keep the serial's
 * numbers, and the delivery must close. No transaction undoes these writes: each added document is
 * recorded in added, and the finally removes them along with their inventory log, serial and
 * company source rows.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ItemReplacement;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using NUnit.Framework;
using Obberel.DI;
using SAPbobsCOM;

namespace ContractOneTesteNUnit.Jobs;

/// <summary>
/// The item replacement wizard's return of a delivered serial (Substituição de Item Entregue), through its service, on
/// documents the DI API stand-in keeps as the ERP does: the delivery's serial read back, no usage stored as none, the
/// item's unit, and the delivery closed by the return drawn from it in full.
/// </summary>
[TestFixture, NonParallelizable]
public class ItemReplacementJobTests
{
    /// <summary>
    /// Adds the document, reads its key at once and records the type and key, so the finally can
    /// remove the document even when a later step fails.
    /// </summary>
    private static int Add(SboRepository repository, Documents document, List<(BoObjectTypes, int)> added, BoObjectTypes type)
    {
        repository.Add(document);
        var key = repository.GetNewObjectKey();
        added.Add((type, key));
        return key;
    }

    /// <summary>
    /// Returns the first column of the first row, so the query must return at least one row.
    /// </summary>
    private static object Scalar(string sql) => Connection.Instance.SqlServerQuery(sql).Rows[0][0];

    [Test]
    public void A_serial_delivered_on_a_line_without_usage_is_returned_with_its_serial_and_the_delivery_is_closed()
    {
        ProgramStart.Start(out _);
        var repository = new SboRepository();
        var serial = "JOB-" + Guid.NewGuid().ToString("N").Substring(0, 10);
        // Random.Next(9999) yields 0 to 9998, so the id falls between 90000 and 99998, and the row
        // is deleted by this id at the end.
        var companyId = 90000 + new Random().Next(9999);
        var added = new List<(BoObjectTypes, int)>();
        // This row is written outside any transaction, which is why the finally deletes it.
        Connection.Instance.SqlServerExecute($@"INSERT INTO ""IV_C1_CompanySource"" (""Id"", ""CompanyDb"", ""CompanyName"", ""BusinessPlaceId"")
            VALUES ({companyId}, 'SBO_TEST_DEMO', 'Jobs', 1)");
        try
        {
            // The receipt brings the serial into stock so that the delivery can send it out.
            var receipt = repository.CreateDocument(BoObjectTypes.oInventoryGenEntry);
            receipt.Lines.ItemCode = "MAT002";
            receipt.Lines.Quantity = 1;
            receipt.Lines.WarehouseCode = "01";
            receipt.Lines.SerialNumbers.InternalSerialNumber = serial;
            Add(repository, receipt, added, BoObjectTypes.oInventoryGenEntry);

            var delivery = repository.CreateDocument(BoObjectTypes.oDeliveryNotes);
            delivery.CardCode = "C0001";
            delivery.Lines.ItemCode = "MAT002";
            delivery.Lines.Quantity = 1;
            delivery.Lines.Price = 40;
            delivery.Lines.WarehouseCode = "01";
            delivery.Lines.SerialNumbers.InternalSerialNumber = serial;
            var deliveryKey = Add(repository, delivery, added, BoObjectTypes.oDeliveryNotes);
            // Reads the system number the ERP gave the serial, looked up in OSRN by item and
            // serial.
            var sysNumber = Convert.ToInt32(Scalar($@"SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""ItemCode"" = 'MAT002' AND ""DistNumber"" = '{serial}'"));

            // The wizard's rows for the delivered serial chosen, and its return.
            var item = DBContractOne.CreateObject<ItemReplacementHist>();
            item.DeliveryDocEntry = deliveryKey;
            // LineNum 0 is the delivery's only line.
            item.LineNum = 0;
            item.ItemCode = "MAT002";
            item.DistNumber = serial;
            item.SysNumber = sysNumber;
            // The contract is never saved; only its company id is set before it is passed to
            // AddDevolution.
            var contract = DBContractOne.CreateObject<Contract>();
            contract.CompanyId = companyId;
            var items = new List<ItemReplacementHist> { item };
            new ItemReplacementService().AddDevolution(deliveryKey, items, contract);
            // The return's key is recorded so that the finally removes it too.
            added.Add((BoObjectTypes.oReturns, item.DevolutionDocEntry));

            var line = Connection.Instance.SqlServerQuery($@"SELECT ""BaseEntry"", ""Usage"", ""UomCode"" FROM ""RDN1"" WHERE ""DocEntry"" = {item.DevolutionDocEntry}").Rows[0];
            // BaseEntry ties the return line to the delivery it was drawn from.
            Assert.That(line["BaseEntry"], Is.EqualTo(deliveryKey));
            // A line with no usage stores NULL.
            Assert.That(line["Usage"], Is.EqualTo(DBNull.Value));
            Assert.That(line["UomCode"], Is.EqualTo("UN"));
            var returned = repository.GetByKey(BoObjectTypes.oReturns, item.DevolutionDocEntry);
            Assert.That((returned.Lines.SerialNumbers.InternalSerialNumber, returned.Lines.SerialNumbers.SystemSerialNumber), Is.EqualTo((serial, sysNumber)));
            Assert.That(Scalar($@"SELECT ""DocStatus"" FROM ""ODLN"" WHERE ""DocEntry"" = {deliveryKey}"), Is.EqualTo("C"));
        }
        finally
        {
            // For each recorded document, the document is removed if it still exists, then its
            // inventory log lines in ITL1 are deleted before their OITL headers.
            foreach (var (type, key) in added)
            {
                var document = repository.CreateDocument(type);
                if (document.GetByKey(key)) document.Remove();
                Connection.Instance.SqlServerExecute($@"DELETE FROM ""ITL1"" WHERE ""LogEntry"" IN (SELECT ""LogEntry"" FROM ""OITL"" WHERE ""DocType"" = {(int)type} AND ""DocEntry"" = {key})");
                Connection.Instance.SqlServerExecute($@"DELETE FROM ""OITL"" WHERE ""DocType"" = {(int)type} AND ""DocEntry"" = {key}");
            }
            // The OSRQ rows are deleted first because their subquery still needs the OSRN serial
            // row.
            Connection.Instance.SqlServerExecute($@"DELETE FROM ""OSRQ"" WHERE ""ItemCode"" = 'MAT002' AND ""SysNumber"" IN (SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""ItemCode"" = 'MAT002' AND ""DistNumber"" = '{serial}')");
            Connection.Instance.SqlServerExecute($@"DELETE FROM ""OSRN"" WHERE ""ItemCode"" = 'MAT002' AND ""DistNumber"" = '{serial}'");
            // Removes the company source row inserted before the try.
            Connection.Instance.SqlServerExecute($@"DELETE FROM ""IV_C1_CompanySource"" WHERE ""Id"" = {companyId}");
        }
    }
}
