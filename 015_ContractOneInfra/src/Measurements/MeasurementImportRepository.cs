/*
 * Runs the database queries for importing measurements. It checks whether an import file name is
 * already recorded. It finds the active contract for a cnpj value, either through the contract's
 * own business partner or through a contract representative. It also finds the contract line that
 * can take a measured value, and lists imported lines with their status text for a date range.
 * Each method creates its own adapters through DBContractOne.CreateObject, aliases columns so they
 * land on view-model fields, adds fields, joins and filters to a TableQuery, then fills a typed
 * collection.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ContractOne.Infra.Measurements
{

    /// <summary>
    /// Holds no fields; every method builds its adapters and query from scratch, so calls do not
    /// depend on each other or on call order.
    /// </summary>
    public class MeasurementImportRepository : IMeasurementImportRepository
    {

        /// <summary>
        /// Returns true when at least one MeasurementImport row has a FileName equal to the given
        /// name.
        /// </summary>
        public bool ExistMeasurementImportWithFileName(string fileName)
        {

            var adapter = DBContractOne.CreateObject<MeasurementImport>();
            var query = new TableQuery(adapter);

            // Only existence matters, so one returned row is enough.
            query.Top = 1;

            // Only the Id column is selected, and it is aliased to TableAdapterInt's column name
            // so the row can be filled into that small type.
            adapter.Collumns[MeasurementImport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.Id]);

            query.Where.Add(new QueryParam(adapter.Collumns[MeasurementImport.FieldsName.FileName], fileName));

            return
                adapter.FillCollection<TableAdapterInt>(query)
                .Any();
        }

        /// <summary>
        /// Finds an active contract whose business partner has the given cnpj value in TaxId0,
        /// optionally limited to one contract type. Returns null when nothing matches.
        /// </summary>
        public MsrImportContractViewModel GetContractViewModel(
            string companyDb, string cnpj, ContractTypeEnum contractType
        )
        {

            // Contract comes from DBContractOne, while the business partner and fiscal ID adapters
            // are built with companyDb and read that company's tables.
            var adapter = DBContractOne.CreateObject<Contract>();
            var businessPartner = new BusinessPartner(companyDb);
            var fiscalID = new BusinessPartnerFiscalID(companyDb);


            var query = new TableQuery(adapter);
            // Each joined table gets its own alias so columns with the same name, such as
            // CardCode, stay distinct.
            var queryBP = new TableQuery(businessPartner, false, "T1");
            var queryBPFl = new TableQuery(fiscalID, false, "T2");

            adapter.Collumns[Contract.FieldsName.Id].Alias = MsrImportContractViewModel.FieldsName.ContractId;
            query.Fields.Add(adapter.Collumns[Contract.FieldsName.Id]);
            query.Fields.Add(adapter.Collumns[Contract.FieldsName.CardCode]);
            query.Fields.Add(adapter.Collumns[Contract.FieldsName.CardName]);


            // The joins chain Contract.CardCode to BusinessPartner.CardCode to the fiscal ID's
            // CardCode. This lets the tax id filter below select contracts.
            query.Joins.Add(new Join(queryBP, new WhereCollection(new QueryParam(adapter.Collumns[Contract.FieldsName.CardCode])
            { Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]) })));

            query.Joins.Add(new Join(queryBPFl, new WhereCollection(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            { Value1Column = new QueryParam(fiscalID.Collumns[BusinessPartnerFiscalID.FieldsName.CardCode])})));


            // ContractTypeEnum.None means no type filter. Any other value restricts results to
            // contracts of that type.
            if (contractType != ContractTypeEnum.None)
                query.Where.Add(new QueryParam(adapter.Collumns[Contract.FieldsName.ContractTypeId], contractType));


            // Contracts in any status other than Active are never returned.
            query.Where.Add(new QueryParam(adapter.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            query.Where.Add(new QueryParam(fiscalID.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId0], cnpj));


            // If several contracts match, only the first returned row is used, and the query sets
            // no ordering.
            return adapter.FillCollection<MsrImportContractViewModel>(query).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as GetContractViewModel, but the cnpj is matched against a representative
        /// attached to the contract instead of the contract's own partner. The contract type and
        /// Active filters apply to the joined contract.
        /// </summary>
        public MsrImportContractViewModel GetContractViewModelByRepresentative(
            string companyDb, string cnpj, ContractTypeEnum contractType
        )
        {

            // The representative must be of the other card type. For a Customer contract the
            // search is for a Vendor. For every other value, None included, the search is for a
            // Customer.
            eCardType searchCardType = contractType == ContractTypeEnum.Customer
                ? eCardType.Vendor
                : eCardType.Customer;

            var adapter = DBContractOne.CreateObject<ContractRepresentative>();
            var adapterContract = DBContractOne.CreateObject<Contract>();
            var businessPartner = new BusinessPartner(companyDb);
            var fiscalID = new BusinessPartnerFiscalID(companyDb);


            var query = new TableQuery(adapter);
            var queryContract = new TableQuery(adapterContract, false, "T1");
            var queryBPRep = new TableQuery(businessPartner, false, "T2");
            var queryBPRepFl = new TableQuery(fiscalID, false, "T3");

            // ContractId comes from the representative row. CardCode and CardName are the
            // representative's own, not the contract holder's.
            adapter.Collumns[ContractRepresentative.FieldsName.ContractId].Alias = MsrImportContractViewModel.FieldsName.ContractId;
            query.Fields.Add(adapter.Collumns[ContractRepresentative.FieldsName.ContractId]);
            query.Fields.Add(adapter.Collumns[ContractRepresentative.FieldsName.CardCode]);
            query.Fields.Add(adapter.Collumns[ContractRepresentative.FieldsName.CardName]);


            // Joins representative to contract by ContractId, then representative to business
            // partner and fiscal ID by CardCode.
            query.Joins.Add(new Join(queryContract, new WhereCollection(new QueryParam(adapter.Collumns[ContractRepresentative.FieldsName.ContractId])
            { Value1Column = new QueryParam(adapterContract.Collumns[Contract.FieldsName.Id]) })));

            query.Joins.Add(new Join(queryBPRep, new WhereCollection(new QueryParam(adapter.Collumns[ContractRepresentative.FieldsName.CardCode])
            { Value1Column = new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode]) })));

            query.Joins.Add(new Join(queryBPRepFl, new WhereCollection(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardCode])
            { Value1Column = new QueryParam(fiscalID.Collumns[BusinessPartnerFiscalID.FieldsName.CardCode]) })));


            if (contractType != ContractTypeEnum.None)
                query.Where.Add(new QueryParam(adapterContract.Collumns[Contract.FieldsName.ContractTypeId], contractType));


            query.Where.Add(new QueryParam(adapterContract.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            query.Where.Add(new QueryParam(fiscalID.Collumns[BusinessPartnerFiscalID.FieldsName.TaxId0], cnpj));


            // CardType is compared with the string form produced by CardTypeClass.ToStringEnum,
            // not with the enum value itself.
            query.Where.Add(new QueryParam(businessPartner.Collumns[BusinessPartner.FieldsName.CardType], CardTypeClass.ToStringEnum(searchCardType)));


            return adapterContract.FillCollection<MsrImportContractViewModel>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns the contract line for the item that is billed per document and measured by
        /// value, or null if none qualifies.
        /// </summary>
        public MsrImportContractLineViewModel GetContractLineViewModel(int contractId, string itemCodeDefault)
        {

            // A line qualifies only if all of these hold: it belongs to contractId, has exactly
            // itemCodeDefault as ItemCode, is billed PerDocument, is measured ByValue, and passes
            // the disagreement check below.
            var adapter = DBContractOne.CreateObject<ContractLine>();
            var query = new TableQuery(adapter);

            query.Fields.Add(adapter.Collumns[ContractLine.FieldsName.Id]);
            query.Fields.Add(adapter.Collumns[ContractLine.FieldsName.ItemCode]);
            query.Fields.Add(adapter.Collumns[ContractLine.FieldsName.ItemName]);
            query.Fields.Add(adapter.Collumns[ContractLine.FieldsName.QuantityBalance]);
            query.Fields.Add(adapter.Collumns[ContractLine.FieldsName.LineTotalBalance]);


            // Id is returned under the ContractLineId name so it maps onto the view model.
            adapter.Collumns[ContractLine.FieldsName.Id].Alias = MsrImportContractLineViewModel.FieldsName.ContractLineId;
            query.Where.Add(new QueryParam(adapter.Collumns[ContractLine.FieldsName.ContractId], contractId));

            query.Where.Add(new QueryParam(adapter.Collumns[ContractLine.FieldsName.ItemCode], itemCodeDefault));

            query.Where.Add(new QueryParam(adapter.Collumns[ContractLine.FieldsName.BillingType], BillingTypeEnum.PerDocument));

            query.Where.Add(new QueryParam(adapter.Collumns[ContractLine.FieldsName.MeasurementById], MeasurementByEnum.ByValue));


            // Accepts a line whose disagreement status is null, None or Approved. Any other
            // disagreement status excludes the line.
            var disagreementOperator =
                new WhereCollection(
                    /*AND*/
                    new QueryParam(
                        adapter.Collumns[ContractLine.FieldsName.DisagreedStatusId],
                        eCondition.IsNull)
                    /*OR*/
                    , new QueryParam(adapter.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None)
                    { Relationship = eRelationship.Or }
                    /*OR*/
                    , new QueryParam(adapter.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Approved)
                    { Relationship = eRelationship.Or }
                );

            // Added as its own WhereCollection through Wheres, so the three ORed conditions form
            // one group beside the ANDed filters instead of loosening them.
            query.Wheres.Add(disagreementOperator);

            // When several lines qualify, the first returned row wins, and the query sets no
            // ordering.
            return adapter.FillCollection<MsrImportContractLineViewModel>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns one row per imported line, joined with its import header and its status
        /// description, for imports whose DateAdd lies between startDate and endDate. Status None
        /// returns lines in every status.
        /// </summary>
        public List<MeasurementImportViewModel> GetMeasurementImportViewModels(DateTime startDate, DateTime endDate, MeasurementImportStatusEnum status)
        {
            var adapter = DBContractOne.CreateObject<MeasurementImport>();
            var adapterMsrImportLine = DBContractOne.CreateObject<MeasurementImportLine>();
            var adapterMsrImportStatus = DBContractOne.CreateObject<MeasurementImportStatus>();


            var query = new TableQuery(adapter);
            var queryMsrImportLine = new TableQuery(adapterMsrImportLine, false, "T1");
            var queryStatusHist = new TableQuery(adapterMsrImportStatus, false, "T2");

            // The line Id and the status Description are aliased because their plain names would
            // not match the view-model fields MeasurementImportLineId and StatusDesc.
            adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Id].Alias =
                MeasurementImportViewModel.FieldsName.MeasurementImportLineId;

            adapterMsrImportStatus.Collumns[MeasurementImportStatus.FieldsName.Description].Alias =
                 MeasurementImportViewModel.FieldsName.StatusDesc;


            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.DateAdd]);
            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.UserName]);
            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.FileName]);
            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.FileExtension]);
            query.Fields.Add(adapter.Collumns[MeasurementImport.FieldsName.ArchiveId]);

            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.MeasurementImportId]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Id]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Status]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.ContractId]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.CardCode]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.CardName]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Cnpj]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.ContractLineId]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.QuantityBalance]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.LineTotalBalance]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.ItemCode]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.ItemName]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Quantity]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Value]);
            query.Fields.Add(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.MeasurementId]);
            query.Fields.Add(adapterMsrImportStatus.Collumns[MeasurementImportStatus.FieldsName.Description]);



            // Links each import to its lines through MeasurementImportId, so header fields repeat
            // on every line row.
            query.Joins.Add(new Join(queryMsrImportLine, new WhereCollection(new QueryParam(adapter.Collumns[MeasurementImport.FieldsName.Id])
            {
                Value1Column = new QueryParam(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.MeasurementImportId])
            })));


            // The line's numeric Status is matched against the status table's ID to pull the
            // readable Description.
            query.Joins.Add(new Join(queryStatusHist, new WhereCollection(new QueryParam(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Status])
            {
                Value1Column = new QueryParam(adapterMsrImportStatus.Collumns[TableAdapterDomain<MeasurementImportStatusEnum>.FieldsName.ID]),
            })));


            query.Where.Add(new QueryParam(adapter.Collumns[MeasurementImport.FieldsName.DateAdd], eCondition.Between, startDate, endDate));

            // The status filter is on the line, not the import, so one import can return only some
            // of its lines.
            if (MeasurementImportStatusEnum.None != status)
                query.Where.Add(new QueryParam(adapterMsrImportLine.Collumns[MeasurementImportLine.FieldsName.Status], status));


            return adapter.FillCollection<MeasurementImportViewModel>(query);

        }

        /// <summary>
        /// Returns every history row whose MeasurementImportLineId equals the given id, using
        /// GetAll with a single key/value filter.
        /// </summary>
        public List<MeasurementImportLineHist> GetMsrImportLineHistByMsrImportLineId(int msrImportLineId)
        {
            return DBContractOne.GetAll<MeasurementImportLineHist>(
                new KeyValuePair<string, object>(MeasurementImportLineHist.FieldsName.MeasurementImportLineId,
                msrImportLineId)
            );
        }
        /// <summary>
        /// Looks a line up by Id and returns null when none exists.
        /// </summary>
        public MeasurementImportLine GetMeasurementImportLine(int msrImportLineId)
        {

            return DBContractOne.GetAll<MeasurementImportLine>(
                new KeyValuePair<string, object>(MeasurementImportLine.FieldsName.Id,
                msrImportLineId)
            ).FirstOrDefault();
        }

        /// <summary>
        /// Add and Update only delegate to the adapter's own persistence. Any TableAdapter subtype
        /// is accepted, so both serve imports, lines and history rows alike.
        /// </summary>
        public void Add<T>(T adapter) where T : TableAdapter => adapter.Add();

        public void Update<T>(T adapter) where T : TableAdapter => adapter.Update();
    }

}
