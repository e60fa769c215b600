/*
 * Unit tests for the document entity classes and their child-row classes. Each test builds one
 * instance, writes a fixed set of properties, reads them back and compares them with the written
 * values. Most tests then register a LinqToDB mapping for the orders object type and check the
 * resulting table name. Most enum-typed properties are set before anything else and then asserted
 * next to their int or string counterparts, so the tests also check that the enum view and the raw
 * value agree. No state is shared between tests: each one creates its own entity, MappingSchema
 * and FluentMappingBuilder.
 */
using System;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.Documents;

/// <summary>
/// NUnit fixture with one test per entity type, all using the same set-then-read pattern. To cover
/// a new property on an entity, add a setter line and a matching assertion to that entity's test.
/// </summary>
[TestFixture]
public class SboEntitiesPropertiesTests
{
    /// <summary>
    /// Covers the document header: its two enum properties, its scalar columns, the initial state
    /// of its child collections, and the table it maps to for orders.
    /// </summary>
    [Test]
    public void Document_PropriedadesEnumEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new Document();
        // Today is read once and reused for every date setter and assertion in this test, so each
        // comparison uses exactly the same DateTime value.
        var testDate = DateTime.Today;
        // Only the enum views are written for object type and status. The assertions below expect
        // ObjType to hold the int value of oOrders and DocStatus to hold the letter "C" for
        // Closed, which pins how each enum translates to its raw form.
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;
        sut.DocStatusEnum = eDocStatus.Closed;
        
        // Setters
        sut.DocEntry = 1;
        sut.DocNum = 100;
        // Flag-like columns here are plain strings holding a single letter such as "Y" or "N". The
        // assertions expect exactly the same letter back, with no conversion to booleans.
        sut.Handwrtten = "Y";
        sut.DocType = "d";
        sut.Canceled = "N";
        sut.Printed = "Y";
        sut.CurSource = "L";
        sut.DocCur = "BRL";
        // Rate and amount fields use decimal literals (m suffix), so the equality checks below
        // compare exact decimal values with no floating-point rounding.
        sut.DocRate = 1.5m;
        sut.DocDate = testDate;
        sut.DocTime = 1200;
        sut.ReqDate = testDate;
        sut.Requester = "User";
        sut.ReqName = "UserName";
        sut.TaxDate = testDate;
        sut.DocDueDate = testDate;
        sut.Confirmed = "Y";
        sut.ImportEnt = 10;
        sut.AgentCode = "A01";
        sut.JrnlMemo = "Memo";
        // BPLId gets the number 2 and BPLName the text "Filial 2". These are independent values,
        // and each is checked against what was written.
        sut.BPLId = 2;
        sut.BPLName = "Filial 2";
        sut.IsIns = "Y";
        sut.WeightUnit = 1;
        sut.DocTotalFC = 100.50m;
        sut.DocTotalSy = 100.50m;
        sut.VersionNum = "1.0";
        sut.BPChCode = "C01";
        sut.BPChCntc = 1;
        // Written as the int literal 500 but asserted against 500m. The check holds as long as the
        // stored number equals 500, whatever numeric type the property uses.
        sut.NfeValue = 500;
        sut.U_C1_IntegrationKey = 999;
        sut.U_C1_IntegrationType = 3;
        sut.CancelDate = testDate;
        sut.Reserve = "N";
        sut.CardCode = "C001";
        sut.CardName = "Cliente Teste";
        sut.ShipToCode = "SHIP01";
        sut.PayToCode = "PAY01";
        sut.NumAtCard = "NUMCARD";
        sut.PeyMethod = "MET";
        // Installmnt is a plain count on the header. Writing 3 here does not fill the Installments
        // collection checked further down, which is only required to be non-null.
        sut.Installmnt = 3;
        sut.SlpCode = 5;
        sut.Indicator = "IND";
        sut.GroupNum = 1;
        sut.Model = 55;
        sut.Serial = 12345;
        sut.SeriesStr = "SERIE";
        sut.SubStr = "SUB";
        // TotalExpns, DiscPrcnt, DiscSum, PaidToDate and DocTotal get unrelated values: a 10%
        // discount on 1000 would be 100, yet DiscSum is 50. The test therefore expects each total
        // to be stored as written, not computed from the others.
        sut.TotalExpns = 25.5m;
        sut.DiscPrcnt = 10m;
        sut.DiscSum = 50m;
        sut.Rounding = "Y";
        sut.PaidToDate = 150m;
        sut.DocTotal = 1000m;
        sut.OwnerCode = 99;
        sut.Comments = "Comentario teste";
        sut.PaidSum = 200m;
        sut.DpmAppl = 300m;
        sut.CntctCode = 4;
        sut.Project = "PROJ01";
        sut.PartSupply = "Y";
        sut.SeqCode = 2;
        sut.TrnspCode = 3;
        sut.Header = "Cabecalho";
        sut.Footer = "Rodape";

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        // ObjType, checked just above, was never assigned directly. Reading the enum back here
        // completes the round trip in the other direction, from stored value to enum.
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        // DocStatus was not assigned in this test. "C" is expected only because DocStatusEnum was
        // set to Closed.
        Assert.That(sut.DocStatus, Is.EqualTo("C"));
        Assert.That(sut.DocStatusEnum, Is.EqualTo(eDocStatus.Closed));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.DocNum, Is.EqualTo(100));
        Assert.That(sut.Handwrtten, Is.EqualTo("Y"));
        Assert.That(sut.DocType, Is.EqualTo("d"));
        Assert.That(sut.Canceled, Is.EqualTo("N"));
        Assert.That(sut.Printed, Is.EqualTo("Y"));
        Assert.That(sut.CurSource, Is.EqualTo("L"));
        Assert.That(sut.DocCur, Is.EqualTo("BRL"));
        Assert.That(sut.DocRate, Is.EqualTo(1.5m));
        Assert.That(sut.DocDate, Is.EqualTo(testDate));
        Assert.That(sut.DocTime, Is.EqualTo(1200));
        Assert.That(sut.ReqDate, Is.EqualTo(testDate));
        Assert.That(sut.Requester, Is.EqualTo("User"));
        Assert.That(sut.ReqName, Is.EqualTo("UserName"));
        Assert.That(sut.TaxDate, Is.EqualTo(testDate));
        Assert.That(sut.DocDueDate, Is.EqualTo(testDate));
        Assert.That(sut.Confirmed, Is.EqualTo("Y"));
        Assert.That(sut.ImportEnt, Is.EqualTo(10));
        Assert.That(sut.AgentCode, Is.EqualTo("A01"));
        Assert.That(sut.JrnlMemo, Is.EqualTo("Memo"));
        Assert.That(sut.BPLId, Is.EqualTo(2));
        Assert.That(sut.BPLName, Is.EqualTo("Filial 2"));
        Assert.That(sut.IsIns, Is.EqualTo("Y"));
        Assert.That(sut.WeightUnit, Is.EqualTo(1));
        Assert.That(sut.DocTotalFC, Is.EqualTo(100.50m));
        Assert.That(sut.DocTotalSy, Is.EqualTo(100.50m));
        Assert.That(sut.VersionNum, Is.EqualTo("1.0"));
        Assert.That(sut.BPChCode, Is.EqualTo("C01"));
        Assert.That(sut.BPChCntc, Is.EqualTo(1));
        Assert.That(sut.NfeValue, Is.EqualTo(500m));
        Assert.That(sut.U_C1_IntegrationKey, Is.EqualTo(999));
        Assert.That(sut.U_C1_IntegrationType, Is.EqualTo(3));
        Assert.That(sut.CancelDate, Is.EqualTo(testDate));
        Assert.That(sut.Reserve, Is.EqualTo("N"));
        Assert.That(sut.CardCode, Is.EqualTo("C001"));
        Assert.That(sut.CardName, Is.EqualTo("Cliente Teste"));
        Assert.That(sut.ShipToCode, Is.EqualTo("SHIP01"));
        Assert.That(sut.PayToCode, Is.EqualTo("PAY01"));
        Assert.That(sut.NumAtCard, Is.EqualTo("NUMCARD"));
        Assert.That(sut.PeyMethod, Is.EqualTo("MET"));
        Assert.That(sut.Installmnt, Is.EqualTo(3));
        Assert.That(sut.SlpCode, Is.EqualTo(5));
        Assert.That(sut.Indicator, Is.EqualTo("IND"));
        Assert.That(sut.GroupNum, Is.EqualTo(1));
        Assert.That(sut.Model, Is.EqualTo(55));
        Assert.That(sut.Serial, Is.EqualTo(12345));
        Assert.That(sut.SeriesStr, Is.EqualTo("SERIE"));
        Assert.That(sut.SubStr, Is.EqualTo("SUB"));
        Assert.That(sut.TotalExpns, Is.EqualTo(25.5m));
        Assert.That(sut.DiscPrcnt, Is.EqualTo(10m));
        Assert.That(sut.DiscSum, Is.EqualTo(50m));
        Assert.That(sut.Rounding, Is.EqualTo("Y"));
        Assert.That(sut.PaidToDate, Is.EqualTo(150m));
        Assert.That(sut.DocTotal, Is.EqualTo(1000m));
        Assert.That(sut.OwnerCode, Is.EqualTo(99));
        Assert.That(sut.Comments, Is.EqualTo("Comentario teste"));
        Assert.That(sut.PaidSum, Is.EqualTo(200m));
        Assert.That(sut.DpmAppl, Is.EqualTo(300m));
        Assert.That(sut.CntctCode, Is.EqualTo(4));
        Assert.That(sut.Project, Is.EqualTo("PROJ01"));
        Assert.That(sut.PartSupply, Is.EqualTo("Y"));
        Assert.That(sut.SeqCode, Is.EqualTo(2));
        Assert.That(sut.TrnspCode, Is.EqualTo(3));
        Assert.That(sut.Header, Is.EqualTo("Cabecalho"));
        Assert.That(sut.Footer, Is.EqualTo("Rodape"));
        // None of these six members was assigned, so a newly constructed Document must already
        // hold a non-null value for each. Code that reads them right after construction does not
        // have to create them first.
        Assert.That(sut.Lines, Is.Not.Null);
        Assert.That(sut.TaxExtension, Is.Not.Null);
        Assert.That(sut.Installments, Is.Not.Null);
        Assert.That(sut.Expenses, Is.Not.Null);
        Assert.That(sut.DownPaymentsToDraw, Is.Not.Null);
        Assert.That(sut.DocumentRefenceList, Is.Not.Null);

        // A fresh MappingSchema keeps this test's fluent configuration apart from every other
        // schema. The builder on the next line writes into this one instance, and it is the same
        // instance queried afterwards.
        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        // The second argument picks the object type whose table the entity is mapped to. With
        // oOrders the header is expected to land on the table named "ORDR".
        Document.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // Check if mapping table name is applied
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(Document)).TableName, Is.EqualTo("ORDR"));
    }

    /// <summary>
    /// Covers the tax extension row: its object-type enum, the transport and tax-id fields, the two
    /// parallel address groups whose names end in S and B, and its mapping for orders.
    /// </summary>
    [Test]
    public void DocumentTaxExtension_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentTaxExtension();
        // On this entity the raw counterpart of DocObjectTypeEnum is named ObjectType, not ObjType
        // as on the other entities, and the assertion below reads ObjectType.
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 123;
        sut.State = "SP";
        sut.County = "Capital";
        sut.QoP = 10;
        sut.Incoterms = "FOB";
        sut.Vehicle = "Caminhao";
        sut.VidState = "SP";
        sut.Carrier = "Transportadora";
        sut.PackDesc = "Caixas";
        // Only TaxId0, TaxId1, TaxId3, TaxId4 and TaxId8 are written. TaxId5 is left alone on
        // purpose so that its default can be checked further down.
        sut.TaxId0 = "CNPJ";
        sut.TaxId1 = "IE";
        sut.TaxId3 = "CPF3";
        sut.TaxId4 = "CPF4";
        sut.TaxId8 = "SUFRAMA";
        sut.Brand = "Marca";
        // NoSU is a count, and GrsWeight and NetWeight are decimals with different values (100.5
        // and 90.2). A swap between the two weight columns would fail an assertion.
        sut.NoSU = 5;
        sut.GrsWeight = 100.5m;
        sut.NetWeight = 90.2m;
        sut.NfRef = "Ref";
        // The S-suffixed and B-suffixed fields form two separate address blocks. Each block gets
        // its own distinct values ("Street S" against "Street B", "01000" against "02000"), so
        // cross-wiring between the blocks would show up as a failure.
        sut.AddrTypeS = "Rua";
        sut.StreetS = "Street S";
        sut.StreetNoS = "100";
        sut.BlockS = "Block S";
        sut.ZipCodeS = "01000";
        sut.CityS = "City S";
        sut.CountyS = "County S";
        sut.CountryS = "BR";
        sut.StateS = "SP";
        sut.BuildingS = "Building S";
        sut.AddrTypeB = "Av";
        sut.StreetB = "Street B";
        sut.StreetNoB = "200";
        sut.BlockB = "Block B";
        sut.ZipCodeB = "02000";
        sut.CityB = "City B";
        sut.CountyB = "County B";
        sut.CountryB = "BR";
        sut.StateB = "SP";
        sut.BuildingB = "Building B";
        sut.MainUsage = 9;

        // Assert
        Assert.That(sut.ObjectType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(123));
        Assert.That(sut.State, Is.EqualTo("SP"));
        Assert.That(sut.County, Is.EqualTo("Capital"));
        Assert.That(sut.QoP, Is.EqualTo(10));
        Assert.That(sut.Incoterms, Is.EqualTo("FOB"));
        Assert.That(sut.Vehicle, Is.EqualTo("Caminhao"));
        Assert.That(sut.VidState, Is.EqualTo("SP"));
        Assert.That(sut.Carrier, Is.EqualTo("Transportadora"));
        Assert.That(sut.PackDesc, Is.EqualTo("Caixas"));
        Assert.That(sut.TaxId0, Is.EqualTo("CNPJ"));
        Assert.That(sut.TaxId1, Is.EqualTo("IE"));
        Assert.That(sut.TaxId3, Is.EqualTo("CPF3"));
        Assert.That(sut.TaxId4, Is.EqualTo("CPF4"));
        // TaxId5 was never assigned, so a newly constructed instance must leave it null and not,
        // for example, an empty string.
        Assert.That(sut.TaxId5, Is.Null);
        Assert.That(sut.TaxId8, Is.EqualTo("SUFRAMA"));
        Assert.That(sut.Brand, Is.EqualTo("Marca"));
        Assert.That(sut.NoSU, Is.EqualTo(5));
        Assert.That(sut.GrsWeight, Is.EqualTo(100.5m));
        Assert.That(sut.NetWeight, Is.EqualTo(90.2m));
        Assert.That(sut.NfRef, Is.EqualTo("Ref"));
        Assert.That(sut.AddrTypeS, Is.EqualTo("Rua"));
        Assert.That(sut.StreetS, Is.EqualTo("Street S"));
        Assert.That(sut.StreetNoS, Is.EqualTo("100"));
        Assert.That(sut.BlockS, Is.EqualTo("Block S"));
        Assert.That(sut.ZipCodeS, Is.EqualTo("01000"));
        Assert.That(sut.CityS, Is.EqualTo("City S"));
        Assert.That(sut.CountyS, Is.EqualTo("County S"));
        Assert.That(sut.CountryS, Is.EqualTo("BR"));
        Assert.That(sut.StateS, Is.EqualTo("SP"));
        Assert.That(sut.BuildingS, Is.EqualTo("Building S"));
        Assert.That(sut.AddrTypeB, Is.EqualTo("Av"));
        Assert.That(sut.StreetB, Is.EqualTo("Street B"));
        Assert.That(sut.StreetNoB, Is.EqualTo("200"));
        Assert.That(sut.BlockB, Is.EqualTo("Block B"));
        Assert.That(sut.ZipCodeB, Is.EqualTo("02000"));
        Assert.That(sut.CityB, Is.EqualTo("City B"));
        Assert.That(sut.CountyB, Is.EqualTo("County B"));
        Assert.That(sut.CountryB, Is.EqualTo("BR"));
        Assert.That(sut.StateB, Is.EqualTo("SP"));
        Assert.That(sut.BuildingB, Is.EqualTo("Building B"));
        Assert.That(sut.MainUsage, Is.EqualTo(9));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        // The same oOrders argument used for the header is expected to send this entity to the
        // table "RDR12".
        DocumentTaxExtension.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // The header table is "ORDR", while the child tables pinned in this fixture all start with
        // "RDR" followed by a per-entity suffix. Each test fixes one of these names for oOrders.
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentTaxExtension)).TableName, Is.EqualTo("RDR12"));
    }

    /// <summary>
    /// Covers document-level additional expenses. This entity carries two object-type enums: one
    /// for the document itself and one for the base document the expense refers to.
    /// </summary>
    [Test]
    public void DocumentAdditionalExpenses_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentAdditionalExpenses();
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;
        // BaseTypeEnum is set to the same value as DocObjectTypeEnum. The assertions check each
        // pair on its own: ObjType against the first enum and BaseType against the second.
        sut.BaseTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 1;
        sut.LineNum = 2;
        sut.ExpnsCode = 3;
        sut.TaxCode = "T01";
        sut.LineTotal = 50.5m;
        // BaseAbsEnt, BaseRef and BaseLnNum get distinct numbers (10, 20, 30), so mixing them up
        // in the entity would fail one of the checks below.
        sut.BaseAbsEnt = 10;
        sut.BaseRef = 20;
        sut.BaseLnNum = 30;

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.BaseType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.BaseTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.LineNum, Is.EqualTo(2));
        Assert.That(sut.ExpnsCode, Is.EqualTo(3));
        Assert.That(sut.TaxCode, Is.EqualTo("T01"));
        Assert.That(sut.LineTotal, Is.EqualTo(50.5m));
        Assert.That(sut.BaseAbsEnt, Is.EqualTo(10));
        Assert.That(sut.BaseRef, Is.EqualTo(20));
        Assert.That(sut.BaseLnNum, Is.EqualTo(30));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentAdditionalExpenses.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // For oOrders the document-level expense rows are expected in "RDR13".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentAdditionalExpenses)).TableName, Is.EqualTo("RDR13"));
    }

    /// <summary>
    /// Covers down payments drawn against the document: amounts, base-document reference fields and
    /// a posted flag, plus the table mapping for orders.
    /// </summary>
    [Test]
    public void DocumentDownPaymentsToDraw_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentDownPaymentsToDraw();
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 1;
        sut.BaseAbs = 2;
        // DrawnSum and ApplDrawn are given int literals and compared below with the decimal
        // expectations 100m and 50m. The checks pass when the stored numbers are 100 and 50.
        sut.DrawnSum = 100;
        sut.ApplDrawn = 50;
        sut.BaseDocNum = 3;
        sut.BsDocDate = DateTime.Today;
        sut.BsDueDate = DateTime.Today;
        sut.BsCardName = "Cliente";
        sut.BsComments = "Obs";
        sut.Posted = "Y";

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.BaseAbs, Is.EqualTo(2));
        Assert.That(sut.DrawnSum, Is.EqualTo(100m));
        Assert.That(sut.ApplDrawn, Is.EqualTo(50m));
        Assert.That(sut.BaseDocNum, Is.EqualTo(3));
        Assert.That(sut.BsDocDate, Is.EqualTo(DateTime.Today));
        Assert.That(sut.BsDueDate, Is.EqualTo(DateTime.Today));
        Assert.That(sut.BsCardName, Is.EqualTo("Cliente"));
        Assert.That(sut.BsComments, Is.EqualTo("Obs"));
        Assert.That(sut.Posted, Is.EqualTo("Y"));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentDownPaymentsToDraw.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // For oOrders the down-payment rows are expected in "RDR9".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentDownPaymentsToDraw)).TableName, Is.EqualTo("RDR9"));
    }

    /// <summary>
    /// Covers installment rows, the widest numeric entity in this fixture. Many amount fields
    /// appear in a base form plus variants whose names end in suffixes such as FC, F, SC, S, Sy or
    /// Sys, and each variant is written and checked on its own.
    /// </summary>
    [Test]
    public void DocumentInstallment_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentInstallment();
        // As in the header test, Today is captured once so DueDate, DunDate and LvlUpdDate compare
        // against a single value.
        var testDate = DateTime.Today;
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 1;
        sut.InstlmntID = 1;
        sut.DueDate = testDate;
        // Each amount is expected back exactly as written, so none is derived from another. For
        // example, InstPrcnt 10 with InsTotal 150 is not checked for consistency with any document
        // total.
        sut.InstPrcnt = 10m;
        sut.InsTotal = 150m;
        sut.WTSum = 5m;
        sut.PaidToDate = 30m;
        sut.TotalBlck = 40m;
        sut.Paid = 20m;
        sut.DunDate = testDate;
        sut.DunnLevel = 2;
        sut.DunWizBlck = "N";
        sut.ExpAppl = 10m;
        sut.ExpApplFC = 5m;
        sut.ExpApplSC = 6m;
        sut.ExpnsBlck = 1m;
        sut.ExpnsBlckF = 2m;
        sut.ExpnsBlckS = 3m;
        sut.InsTotalFC = 75m;
        sut.InsTotalSy = 80m;
        // LogInstanc is a string on this entity, while DocumentReferenceInformation further down
        // exposes an int property with the same name.
        sut.LogInstanc = "LOG";
        sut.LvlUpdDate = testDate;
        sut.Ordered = "Y";
        sut.PaidDpm = 10m;
        sut.PaidDpmFc = 5m;
        sut.PaidDpmSc = 6m;
        sut.PaidFC = 20m;
        sut.PaidFrgn = 10m;
        sut.PaidSc = 15m;
        sut.PaidSys = 12m;
        sut.Reserved = "N";
        // From TaxOnExApF to WTSumSC the values run from 1m to 31m in write order. Within this
        // run, each assertion below can be matched to its setter by value, and two fields wired to
        // one column would collide.
        sut.TaxOnExApF = 1m;
        sut.TaxOnExApS = 2m;
        sut.TaxOnExBlF = 3m;
        sut.TaxOnExBlo = 4m;
        sut.TaxOnExBlS = 5m;
        sut.TaxOnExp = 6m;
        sut.TaxOnExpAp = 7m;
        sut.TaxOnExpFc = 8m;
        sut.TaxOnExpSc = 9m;
        sut.TotalBlckF = 10m;
        sut.TotalBlckS = 11m;
        sut.TotalExpFC = 12m;
        sut.TotalExpns = 13m;
        sut.TotalExpSC = 14m;
        sut.VATBlck = 15m;
        sut.VATBlckFC = 16m;
        sut.VATBlckSC = 17m;
        sut.VatPaid = 18m;
        sut.VatPaidFC = 19m;
        sut.VatPaidSys = 20m;
        sut.VatSum = 21m;
        sut.VatSumFC = 22m;
        sut.VatSumSy = 23m;
        sut.WTApplied = 24m;
        sut.WTAppliedF = 25m;
        sut.WTAppliedS = 26m;
        sut.WTBlocked = 27m;
        sut.WTBlockedF = 28m;
        sut.WTBlockedS = 29m;
        sut.WTSumFC = 30m;
        sut.WTSumSC = 31m;

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.InstlmntID, Is.EqualTo(1));
        Assert.That(sut.DueDate, Is.EqualTo(testDate));
        Assert.That(sut.InstPrcnt, Is.EqualTo(10m));
        Assert.That(sut.InsTotal, Is.EqualTo(150m));
        Assert.That(sut.WTSum, Is.EqualTo(5m));
        Assert.That(sut.PaidToDate, Is.EqualTo(30m));
        Assert.That(sut.TotalBlck, Is.EqualTo(40m));
        Assert.That(sut.Paid, Is.EqualTo(20m));
        Assert.That(sut.DunDate, Is.EqualTo(testDate));
        Assert.That(sut.DunnLevel, Is.EqualTo(2));
        Assert.That(sut.DunWizBlck, Is.EqualTo("N"));
        Assert.That(sut.ExpAppl, Is.EqualTo(10m));
        Assert.That(sut.ExpApplFC, Is.EqualTo(5m));
        Assert.That(sut.ExpApplSC, Is.EqualTo(6m));
        Assert.That(sut.ExpnsBlck, Is.EqualTo(1m));
        Assert.That(sut.ExpnsBlckF, Is.EqualTo(2m));
        Assert.That(sut.ExpnsBlckS, Is.EqualTo(3m));
        Assert.That(sut.InsTotalFC, Is.EqualTo(75m));
        Assert.That(sut.InsTotalSy, Is.EqualTo(80m));
        Assert.That(sut.LogInstanc, Is.EqualTo("LOG"));
        Assert.That(sut.LvlUpdDate, Is.EqualTo(testDate));
        Assert.That(sut.Ordered, Is.EqualTo("Y"));
        Assert.That(sut.PaidDpm, Is.EqualTo(10m));
        Assert.That(sut.PaidDpmFc, Is.EqualTo(5m));
        Assert.That(sut.PaidDpmSc, Is.EqualTo(6m));
        Assert.That(sut.PaidFC, Is.EqualTo(20m));
        Assert.That(sut.PaidFrgn, Is.EqualTo(10m));
        Assert.That(sut.PaidSc, Is.EqualTo(15m));
        Assert.That(sut.PaidSys, Is.EqualTo(12m));
        Assert.That(sut.Reserved, Is.EqualTo("N"));
        Assert.That(sut.TaxOnExApF, Is.EqualTo(1m));
        Assert.That(sut.TaxOnExApS, Is.EqualTo(2m));
        Assert.That(sut.TaxOnExBlF, Is.EqualTo(3m));
        Assert.That(sut.TaxOnExBlo, Is.EqualTo(4m));
        Assert.That(sut.TaxOnExBlS, Is.EqualTo(5m));
        Assert.That(sut.TaxOnExp, Is.EqualTo(6m));
        Assert.That(sut.TaxOnExpAp, Is.EqualTo(7m));
        Assert.That(sut.TaxOnExpFc, Is.EqualTo(8m));
        Assert.That(sut.TaxOnExpSc, Is.EqualTo(9m));
        Assert.That(sut.TotalBlckF, Is.EqualTo(10m));
        Assert.That(sut.TotalBlckS, Is.EqualTo(11m));
        Assert.That(sut.TotalExpFC, Is.EqualTo(12m));
        Assert.That(sut.TotalExpns, Is.EqualTo(13m));
        Assert.That(sut.TotalExpSC, Is.EqualTo(14m));
        Assert.That(sut.VATBlck, Is.EqualTo(15m));
        Assert.That(sut.VATBlckFC, Is.EqualTo(16m));
        Assert.That(sut.VATBlckSC, Is.EqualTo(17m));
        Assert.That(sut.VatPaid, Is.EqualTo(18m));
        Assert.That(sut.VatPaidFC, Is.EqualTo(19m));
        Assert.That(sut.VatPaidSys, Is.EqualTo(20m));
        Assert.That(sut.VatSum, Is.EqualTo(21m));
        Assert.That(sut.VatSumFC, Is.EqualTo(22m));
        Assert.That(sut.VatSumSy, Is.EqualTo(23m));
        Assert.That(sut.WTApplied, Is.EqualTo(24m));
        Assert.That(sut.WTAppliedF, Is.EqualTo(25m));
        Assert.That(sut.WTAppliedS, Is.EqualTo(26m));
        Assert.That(sut.WTBlocked, Is.EqualTo(27m));
        Assert.That(sut.WTBlockedF, Is.EqualTo(28m));
        Assert.That(sut.WTBlockedS, Is.EqualTo(29m));
        Assert.That(sut.WTSumFC, Is.EqualTo(30m));
        Assert.That(sut.WTSumSC, Is.EqualTo(31m));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentInstallment.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // For oOrders the installment rows are expected in "RDR6".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentInstallment)).TableName, Is.EqualTo("RDR6"));
    }

    /// <summary>
    /// Covers additional expenses attached to individual lines: their key fields, amount, tax code
    /// and base group, and their table for orders.
    /// </summary>
    [Test]
    public void DocumentLinesAdditionalExpenses_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentLinesAdditionalExpenses();
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 1;
        sut.LineNum = 2;
        sut.ExpnsCode = 3;
        sut.LineTotal = 100m;
        // BaseGroup is a separate number (5) from ExpnsCode (3) and LineNum (2), so each key field
        // can be told apart in the assertions.
        sut.BaseGroup = 5;
        sut.TaxCode = "T01";

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.LineNum, Is.EqualTo(2));
        Assert.That(sut.ExpnsCode, Is.EqualTo(3));
        Assert.That(sut.LineTotal, Is.EqualTo(100m));
        Assert.That(sut.BaseGroup, Is.EqualTo(5));
        Assert.That(sut.TaxCode, Is.EqualTo("T01"));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentLinesAdditionalExpenses.DefineMappingScheme(builder, eDocObjectType.oOrders);
        // Build applies the configuration collected by the builder to mappingSchema, so the entity
        // descriptor read next reflects the table name that DefineMappingScheme registered.
        builder.Build();
        
        // For oOrders the line-level expense rows are expected in "RDR2".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentLinesAdditionalExpenses)).TableName, Is.EqualTo("RDR2"));
    }

    /// <summary>
    /// Covers document reference rows. Besides the document's own object type, this entity carries
    /// a second enum for the type of the referenced object.
    /// </summary>
    [Test]
    public void DocumentReferenceInformation_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new DocumentReferenceInformation();
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;
        // RefObjTypeEnum is checked later against its raw counterpart RefObjType, in the same way
        // as DocObjectTypeEnum against ObjType.
        sut.RefObjTypeEnum = eDocObjectType.oOrders;

        // Setters
        sut.DocEntry = 1;
        // LogInstanc is an int on this entity, unlike the string property with the same name on
        // DocumentInstallment.
        sut.LogInstanc = 10;
        sut.RefType = 1;
        sut.LineNum = 2;
        sut.RefDocEntr = 3;
        sut.RefDocNum = 4;
        sut.AccessKey = "KEY";
        sut.IssueDate = DateTime.Today;
        sut.IssuerCNPJ = "CNPJ";
        sut.IssuerCode = "CODE";
        // Model and Series are strings here, while the header's Model is given the number 55. The
        // same names do not imply the same type across entities.
        sut.Model = "MOD";
        sut.Series = "SER";
        sut.Number = 123;
        sut.RefAccKey = "ACC";

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.RefObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.RefObjTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.LogInstanc, Is.EqualTo(10));
        Assert.That(sut.RefType, Is.EqualTo(1));
        Assert.That(sut.LineNum, Is.EqualTo(2));
        Assert.That(sut.RefDocEntr, Is.EqualTo(3));
        Assert.That(sut.RefDocNum, Is.EqualTo(4));
        Assert.That(sut.AccessKey, Is.EqualTo("KEY"));
        Assert.That(sut.IssueDate, Is.EqualTo(DateTime.Today));
        Assert.That(sut.IssuerCNPJ, Is.EqualTo("CNPJ"));
        Assert.That(sut.IssuerCode, Is.EqualTo("CODE"));
        Assert.That(sut.Model, Is.EqualTo("MOD"));
        Assert.That(sut.Series, Is.EqualTo("SER"));
        Assert.That(sut.Number, Is.EqualTo(123));
        Assert.That(sut.RefAccKey, Is.EqualTo("ACC"));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentReferenceInformation.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        // For oOrders the reference rows are expected in "RDR21".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentReferenceInformation)).TableName, Is.EqualTo("RDR21"));
    }

    /// <summary>
    /// Covers per-line tax amounts. Unlike the earlier entities it has no object-type enum of its
    /// own, but DefineMappingScheme still takes oOrders, and the table expected for it is "RDR4".
    /// </summary>
    [Test]
    public void DocumentTaxAmount_Propriedades_DeveFuncionarCorretamente()
    {
        var sut = new DocumentTaxAmount();
        // RelateTypeEnum is the only enum on this entity. The first assertion expects the raw
        // RelateType to hold the int value of Row.
        sut.RelateTypeEnum = RelationTypeEnum.Row;
        sut.DocEntry = 1;
        sut.LineNum = 3;
        sut.StcCode = "STC01";
        sut.StaCode = "STA01";
        sut.StaType = 2;
        sut.BaseSum = 100m;
        sut.TaxRate = 5m;
        sut.TaxSum = 10m;
        sut.TaxInPrice = "Y";
        sut.Exempt = "N";
        // NonDdctPrc takes a fractional value (1.5m), so a mapping to an integer column type would
        // fail its equality check.
        sut.NonDdctPrc = 1.5m;

        Assert.That(sut.RelateType, Is.EqualTo((int)RelationTypeEnum.Row));
        Assert.That(sut.RelateTypeEnum, Is.EqualTo(RelationTypeEnum.Row));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.LineNum, Is.EqualTo(3));
        Assert.That(sut.StcCode, Is.EqualTo("STC01"));
        Assert.That(sut.StaCode, Is.EqualTo("STA01"));
        Assert.That(sut.StaType, Is.EqualTo(2));
        Assert.That(sut.BaseSum, Is.EqualTo(100m));
        Assert.That(sut.TaxRate, Is.EqualTo(5m));
        Assert.That(sut.TaxSum, Is.EqualTo(10m));
        Assert.That(sut.TaxInPrice, Is.EqualTo("Y"));
        Assert.That(sut.Exempt, Is.EqualTo("N"));
        Assert.That(sut.NonDdctPrc, Is.EqualTo(1.5m));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentTaxAmount.DefineMappingScheme(builder, eDocObjectType.oOrders);
        // Build applies the fluent configuration to mappingSchema before the table name is read
        // back.
        builder.Build();
        
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentTaxAmount)).TableName, Is.EqualTo("RDR4"));
    }
    
    /// <summary>
    /// Covers withholding tax rows: code, rate, taxable and withheld amounts, category and line
    /// links, plus their table for orders.
    /// </summary>
    [Test]
    public void DocumentWithholdingTax_Propriedades_DeveFuncionarCorretamente()
    {
        var sut = new DocumentWithholdingTax();
        // CategoryEnum is set to Payment before Category is written directly as "P". Both are
        // asserted afterwards, so any link between the two properties must leave Payment and "P"
        // together after these writes.
        sut.CategoryEnum = WTCategoryEnum.Payment;
        sut.AbsEntry = 1;
        sut.WTCode = "WT01";
        // Rate 5.5 is not checked against TaxbleAmnt 100 and WTAmount 10. The entity is expected
        // to store each amount as given.
        sut.Rate = 5.5m;
        sut.TaxbleAmnt = 100m;
        sut.WTAmount = 10m;
        sut.Category = "P";
        sut.LineNum = 2;
        sut.Doc1LineNo = 3;

        Assert.That(sut.CategoryEnum, Is.EqualTo(WTCategoryEnum.Payment));
        Assert.That(sut.AbsEntry, Is.EqualTo(1));
        Assert.That(sut.WTCode, Is.EqualTo("WT01"));
        Assert.That(sut.Rate, Is.EqualTo(5.5m));
        Assert.That(sut.TaxbleAmnt, Is.EqualTo(100m));
        Assert.That(sut.WTAmount, Is.EqualTo(10m));
        Assert.That(sut.Category, Is.EqualTo("P"));
        Assert.That(sut.LineNum, Is.EqualTo(2));
        Assert.That(sut.Doc1LineNo, Is.EqualTo(3));

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        DocumentWithholdingTax.DefineMappingScheme(builder, eDocObjectType.oOrders);
        // As in the other tests that call it, Build makes the registered mapping visible in
        // mappingSchema before the descriptor is queried.
        builder.Build();
        
        // For oOrders the withholding tax rows are expected in "RDR5".
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(DocumentWithholdingTax)).TableName, Is.EqualTo("RDR5"));
    }

    /// <summary>
    /// Covers document lines: object-type and status enums, item, tax and warehouse codes,
    /// quantities and prices, dimensions, base and target links, the OcrCode series, the initial
    /// state of the child collections, and the line table for orders.
    /// </summary>
    [Test]
    public void Line_PropriedadesEMapping_DeveFuncionarCorretamente()
    {
        // Arrange
        var sut = new Line();
        // Today is captured once so DocDate compares against the same value it was set to.
        var testDate = DateTime.Today;
        sut.DocObjectTypeEnum = eDocObjectType.oOrders;
        // LineStatusEnum uses the same eDocStatus enum as the header, so Closed is expected to
        // read back as "C" through LineStatus, just as DocStatus does on Document.
        sut.LineStatusEnum = eDocStatus.Closed;

        // Setters
        sut.DocEntry = 1;
        sut.LineNum = 2;
        sut.AcctCode = "1.01";
        sut.DocDate = testDate;
        sut.ItemCode = "ITEM01";
        sut.Dscription = "Desc";
        sut.UseBaseUn = "Y";
        sut.TaxCode = "T01";
        sut.WhsCode = "WHS01";
        sut.Usage = 1;
        sut.CFOPCode = "5102";
        sut.CSTCode = "000";
        sut.CSTfCOFINS = "01";
        sut.CSTfIPI = "50";
        sut.CSTfPIS = "01";
        // Quantity, PriceBefDi, DiscPrcnt and LineTotal are set independently. 10 units at 20 less
        // 10% would give 180, yet LineTotal is written as 150 and expected back as 150, so reading
        // it returns the written value, not a product of the other fields.
        sut.Quantity = 10m;
        sut.OpenCreQty = 5m;
        sut.PriceBefDi = 20m;
        sut.DiscPrcnt = 10m;
        sut.LineTotal = 150m;
        sut.Volume = 2.5m;
        sut.Weight1 = 5.2m;
        sut.Height1 = 1.2m;
        sut.Width1 = 0.8m;
        sut.Length1 = 1.5m;
        sut.BaseEntry = 4;
        // BaseType is written here as a plain int (3) and checked only in that raw form.
        // DocumentAdditionalExpenses, by contrast, also exposes an enum view for its BaseType.
        sut.BaseType = 3;
        sut.BaseLine = 5;
        sut.TrgetEntry = 6;
        sut.TargetType = 7;
        sut.TaxOnly = "N";
        // Hght1Unit, Len1Unit and Wdth1Unit get distinct values (1, 2, 3), so a swap between the
        // unit columns would fail an assertion.
        sut.Hght1Unit = 1;
        sut.Len1Unit = 2;
        sut.Wdth1Unit = 3;
        sut.Project = "PRJ01";
        sut.OcrCode = "CC01";
        // The five OcrCode fields get distinct strings "CC01" to "CC05", so each one is checked
        // against its own column value.
        sut.OcrCode2 = "CC02";
        sut.OcrCode3 = "CC03";
        sut.OcrCode4 = "CC04";
        sut.OcrCode5 = "CC05";
        sut.Price = 15m;
        sut.VendorNum = "V01";
        sut.BackOrdr = "N";
        sut.Currency = "BRL";
        sut.Rate = 1.0m;
        sut.unitMsr = "UN";
        sut.CodeBars = "BAR";
        sut.SubCatNum = "SUB";
        sut.FreeTxt = "Texto livre";
        sut.PackQty = 12m;
        sut.VisOrder = 0;
        sut.NumPerMsr = 1m;
        sut.TreeType = "I";
        sut.BaseDocNum = 100;
        sut.WtLiable = "Y";
        sut.SlpCode = 2;
        sut.TaxStatus = "T";
        sut.DistribExp = "Y";
        sut.StockSum = 50m;
        sut.LegalText = "Texto legal";
        sut.FreeChrgBP = "N";
        sut.OpenQty = 5m;
        sut.U_MsrApportmntId = 99;

        // Assert
        Assert.That(sut.ObjType, Is.EqualTo((int)eDocObjectType.oOrders));
        Assert.That(sut.DocObjectTypeEnum, Is.EqualTo(eDocObjectType.oOrders));
        Assert.That(sut.LineStatus, Is.EqualTo("C"));
        Assert.That(sut.LineStatusEnum, Is.EqualTo(eDocStatus.Closed));
        Assert.That(sut.DocEntry, Is.EqualTo(1));
        Assert.That(sut.LineNum, Is.EqualTo(2));
        Assert.That(sut.AcctCode, Is.EqualTo("1.01"));
        Assert.That(sut.DocDate, Is.EqualTo(testDate));
        Assert.That(sut.ItemCode, Is.EqualTo("ITEM01"));
        Assert.That(sut.Dscription, Is.EqualTo("Desc"));
        Assert.That(sut.UseBaseUn, Is.EqualTo("Y"));
        Assert.That(sut.TaxCode, Is.EqualTo("T01"));
        Assert.That(sut.WhsCode, Is.EqualTo("WHS01"));
        Assert.That(sut.Usage, Is.EqualTo(1));
        Assert.That(sut.CFOPCode, Is.EqualTo("5102"));
        Assert.That(sut.CSTCode, Is.EqualTo("000"));
        Assert.That(sut.CSTfCOFINS, Is.EqualTo("01"));
        Assert.That(sut.CSTfIPI, Is.EqualTo("50"));
        Assert.That(sut.CSTfPIS, Is.EqualTo("01"));
        Assert.That(sut.Quantity, Is.EqualTo(10m));
        Assert.That(sut.OpenCreQty, Is.EqualTo(5m));
        Assert.That(sut.PriceBefDi, Is.EqualTo(20m));
        Assert.That(sut.DiscPrcnt, Is.EqualTo(10m));
        Assert.That(sut.LineTotal, Is.EqualTo(150m));
        Assert.That(sut.Volume, Is.EqualTo(2.5m));
        Assert.That(sut.Weight1, Is.EqualTo(5.2m));
        Assert.That(sut.Height1, Is.EqualTo(1.2m));
        Assert.That(sut.Width1, Is.EqualTo(0.8m));
        Assert.That(sut.Length1, Is.EqualTo(1.5m));
        Assert.That(sut.BaseEntry, Is.EqualTo(4));
        Assert.That(sut.BaseType, Is.EqualTo(3));
        Assert.That(sut.BaseLine, Is.EqualTo(5));
        Assert.That(sut.TrgetEntry, Is.EqualTo(6));
        Assert.That(sut.TargetType, Is.EqualTo(7));
        Assert.That(sut.TaxOnly, Is.EqualTo("N"));
        Assert.That(sut.Hght1Unit, Is.EqualTo(1));
        Assert.That(sut.Len1Unit, Is.EqualTo(2));
        Assert.That(sut.Wdth1Unit, Is.EqualTo(3));
        Assert.That(sut.Project, Is.EqualTo("PRJ01"));
        Assert.That(sut.OcrCode, Is.EqualTo("CC01"));
        Assert.That(sut.OcrCode2, Is.EqualTo("CC02"));
        Assert.That(sut.OcrCode3, Is.EqualTo("CC03"));
        Assert.That(sut.OcrCode4, Is.EqualTo("CC04"));
        Assert.That(sut.OcrCode5, Is.EqualTo("CC05"));
        Assert.That(sut.Price, Is.EqualTo(15m));
        Assert.That(sut.VendorNum, Is.EqualTo("V01"));
        Assert.That(sut.BackOrdr, Is.EqualTo("N"));
        Assert.That(sut.Currency, Is.EqualTo("BRL"));
        Assert.That(sut.Rate, Is.EqualTo(1.0m));
        Assert.That(sut.unitMsr, Is.EqualTo("UN"));
        Assert.That(sut.CodeBars, Is.EqualTo("BAR"));
        Assert.That(sut.SubCatNum, Is.EqualTo("SUB"));
        Assert.That(sut.FreeTxt, Is.EqualTo("Texto livre"));
        Assert.That(sut.PackQty, Is.EqualTo(12m));
        Assert.That(sut.VisOrder, Is.EqualTo(0));
        Assert.That(sut.NumPerMsr, Is.EqualTo(1m));
        Assert.That(sut.TreeType, Is.EqualTo("I"));
        Assert.That(sut.BaseDocNum, Is.EqualTo(100));
        Assert.That(sut.WtLiable, Is.EqualTo("Y"));
        Assert.That(sut.SlpCode, Is.EqualTo(2));
        Assert.That(sut.TaxStatus, Is.EqualTo("T"));
        Assert.That(sut.DistribExp, Is.EqualTo("Y"));
        Assert.That(sut.StockSum, Is.EqualTo(50m));
        Assert.That(sut.LegalText, Is.EqualTo("Texto legal"));
        Assert.That(sut.FreeChrgBP, Is.EqualTo("N"));
        Assert.That(sut.OpenQty, Is.EqualTo(5m));
        Assert.That(sut.U_MsrApportmntId, Is.EqualTo(99));
        // Like the header's collections, the five child collections of a new Line were never
        // assigned, and each must be non-null straight after construction.
        Assert.That(sut.BatchNumbes, Is.Not.Null);
        Assert.That(sut.WithholdingTaxes, Is.Not.Null);
        Assert.That(sut.SerialNumbers, Is.Not.Null);
        Assert.That(sut.TaxAmounts, Is.Not.Null);
        Assert.That(sut.AdditionalExpenses, Is.Not.Null);

        var mappingSchema = new MappingSchema();
        var builder = new FluentMappingBuilder(mappingSchema);
        // The line entity is registered for oOrders without a separate Build call in this test,
        // and its table is expected to be "RDR1".
        Line.DefineMappingScheme(builder, eDocObjectType.oOrders);
        
        Assert.That(mappingSchema.GetEntityDescriptor(typeof(Line)).TableName, Is.EqualTo("RDR1"));
    }

    /// <summary>
    /// Covers the line serial number with property round trips only. No mapping is registered for
    /// this entity in the fixture.
    /// </summary>
    [Test]
    public void LineSerialNumber_Propriedades_DeveFuncionarCorretamente()
    {
        var sut = new LineSerialNumber();
        // The numeric SystemSerialNumber and the string InternalSerialNumber are separate
        // properties, and each keeps its own written value.
        sut.SystemSerialNumber = 10;
        sut.InternalSerialNumber = "SERIAL01";

        Assert.That(sut.SystemSerialNumber, Is.EqualTo(10));
        Assert.That(sut.InternalSerialNumber, Is.EqualTo("SERIAL01"));
    }
}
