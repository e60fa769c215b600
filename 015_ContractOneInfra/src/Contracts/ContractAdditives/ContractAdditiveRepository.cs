/*
 * Reads and writes contract additive records through a LinqToDB-backed base repository, and
 * attaches each additive's lines and multiple adjustments from two injected repositories. The list
 * queries share a page size of six rows, order newest Id first and skip a row offset. Each
 * page-count method loads the same filtered set in full and divides its size by that page size, so
 * a filter and its count method must change together. Public filter methods pick a contract-scoped
 * or a global query by whether contractId has a value. A raw SQL check detects pending additives,
 * and the Addon region joins modification lines to additive lines into flat view models.
 * DefineMappingScheme binds every entity these queries touch to its table and leaves out
 * properties that have no column.
 */
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using SAPbobsCOM;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.BusinessOne.Projects;
using Project = ContractOne.Domain.BusinessOne.Projects.Project;
using ContractOne.Domain.BusinessOne.warehouses;
using LinqToDB.Data;
using LinqToDB.Mapping;
namespace ContractOne.Infra.Contracts.ContractAdditives
{
    /// <summary>
    /// Gets the single-entity operations (GetRecordBy, GetListBy, GetAll, Get, GetTable and the
    /// Add, Update and Remove overloads) from BaseRepository, and adds the additive-specific
    /// queries, pagination and table mapping.
    /// </summary>
    public class ContractAdditiveRepository : BaseRepository<Domain.Contracts.ContractAdditives.ContractAdditive>, IContractAdditiveRepository
    {
        /// <summary>
        /// Used to fill the Lines collection, which the mapping ignores, so reading an additive row
        /// never loads its lines on its own.
        /// </summary>
        private IContractAdditiveLineRepository _contractAdditiveLineRepository;
        /// <summary>
        /// Used only by GetByKeyAllLines to fill MultipleAdjustments, which plain reads leave
        /// unfilled.
        /// </summary>
        private IContractAdditiveMultipleAdjustmentRepository _contractAdditiveMultipleAdjustmentRepository;
        /// <summary>
        /// Page size for every paged query and for CalculatePagination. Changing it changes both
        /// the rows per page and the page counts, and these stay consistent only because they read
        /// the same constant.
        /// </summary>
        private const int quantityRowsDefined = 6;

        /// <summary>
        /// Both child repositories are stored unchanged. Only the connection control goes to the
        /// base class, which runs every query in this class.
        /// </summary>
        public ContractAdditiveRepository(IConnectionControl connectionControl, IContractAdditiveLineRepository contractAdditiveLineRepository, IContractAdditiveMultipleAdjustmentRepository contractAdditiveMultipleAdjustmentRepository) : base(connectionControl)
        {
            _contractAdditiveLineRepository = contractAdditiveLineRepository;
            _contractAdditiveMultipleAdjustmentRepository = contractAdditiveMultipleAdjustmentRepository;
        }

        /// <summary>
        /// Calls the base overload with null as its second argument and returns that call's int
        /// result.
        /// </summary>
        public int Add(Domain.Contracts.ContractAdditives.ContractAdditive contractAdditive)
        {
            return Add(contractAdditive, null);
        }

        /// <summary>
        /// Runs one query for the contract's additives, then one more query per additive for its
        /// lines. Loading a contract with ten additives therefore takes eleven round trips.
        /// MultipleAdjustments is not filled here.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllContractAdditivesByContractId(int contractId)
        {
            var contractAdditivesLines = GetListBy(x => x.ContractId == contractId);
            foreach (var contractAdditive in contractAdditivesLines)
            {
                contractAdditive.Lines = _contractAdditiveLineRepository.GetAllContractAdditiveLines(contractAdditive.Id);
            }
            return contractAdditivesLines;
        }

        /// <summary>
        /// Loads one additive and fills its lines and multiple adjustments. GetByKey skips this
        /// step and returns the bare record.
        /// </summary>
        public Domain.Contracts.ContractAdditives.ContractAdditive GetByKeyAllLines(int id)
        {
            // The result is dereferenced right after this call with no null check, so the id has
            // to exist.
            var contractAdditive = GetRecordBy(x => x.Id == id);
            var contractAdditiveLines = _contractAdditiveLineRepository.GetAllContractAdditiveLines(contractAdditive.Id);
            // Lines is replaced only when at least one line comes back. With no lines, the
            // property keeps the value the entity already had after the base read.
            if (contractAdditiveLines != null && contractAdditiveLines.Count() > 0)
            {
                contractAdditive.Lines = contractAdditiveLines;
            }
            var contractAdditiveMultipleAdjustments = _contractAdditiveMultipleAdjustmentRepository.GetAllContractAdditiveMultipleAdjustment(contractAdditive.Id);
            // This guard only checks for null. An empty adjustment list is still assigned, unlike
            // the Lines check above, which also needs a count above zero.
            if (contractAdditiveMultipleAdjustments != null)
            {
                contractAdditive.MultipleAdjustments = _contractAdditiveMultipleAdjustmentRepository.GetAllContractAdditiveMultipleAdjustment(contractAdditive.Id);
            }
            return contractAdditive;
        }

        /// <summary>
        /// Returns the record without Lines or MultipleAdjustments, because the mapping ignores
        /// Lines and nothing here loads either collection.
        /// </summary>
        public Domain.Contracts.ContractAdditives.ContractAdditive GetByKey(int id)
        {
            var contractAdditive = GetRecordBy(x => x.Id == id);
            return contractAdditive;
        }

        /// <summary>
        /// The argument order is reversed compared with Add and Update. Null goes first here and
        /// the entity second, which matches the base Remove overload.
        /// </summary>
        public void Remove(Domain.Contracts.ContractAdditives.ContractAdditive contractAdditive)
        {
            Remove(null, contractAdditive);
        }

        /// <summary>
        /// Like Add, this calls the base overload with null as its second argument.
        /// </summary>
        public void Update(Domain.Contracts.ContractAdditives.ContractAdditive contractAdditive)
        {
            Update(contractAdditive, null);
        }

        /// <summary>
        /// Both values put into the SQL are ints, the contract id and the two enum codes cast to
        /// int. The query text therefore holds only digits at those points.
        /// </summary>
        public bool ExistAdditivePendingApproval(int contractId)
        {
            // The parentheses around the two StatusId tests are required. Without them, the OR
            // would match pending-correction rows from any contract, not only those of
            // contractId.
            string strSql = 
                $@" 
                SELECT  [Id]	            
                    FROM [IV_C1_ContractAdditive]
                    WHERE
                 ([ContractId] = {contractId}) AND([StatusId] = {(int)ContractStatusEnum.PendingApproval}
                                               OR[StatusId] = {(int)ContractStatusEnum.PendingCorrection})"

            .ToSQLAnsi();
            // True as soon as one additive of the contract is pending approval or pending
            // correction (the two pending statuses, as 014's ExistAdditivePending reads them). A contract with no additives returns false.
            return Get(db => db.Query<Domain.Contracts.ContractAdditives.ContractAdditive>(strSql).Any());
        }
        #region Services from Addon

        /// <summary>
        /// Sends a modification place to its query. Any placeId other than ServiceAdditive or
        /// ReadjustAdditive gives an empty list, not null, so callers can enumerate the result
        /// without a check.
        /// </summary>
        public List<ViewModelAdditive> GetAdditiveServiceOrReadjustment(int contractModificationId, int placeId)
        {
            if (placeId == (int)ContractModificationLine.EContractModificationPlace.ServiceAdditive)
            {
                // Passes the ServiceAdditive constant. Inside this branch it equals placeId, so
                // the result is the same as passing placeId as the next branch does.
                return GetAdditiveServiceLines(contractModificationId, (int)ContractModificationLine.EContractModificationPlace.ServiceAdditive);
            }
            else if (placeId == (int)ContractModificationLine.EContractModificationPlace.ReadjustAdditive)
            {
                return GetReadjustmentService(contractModificationId, placeId);
            }
            return new List<ViewModelAdditive>();
        }

        /// <summary>
        /// The whole join runs inside one Get call, so both tables are read through the same db
        /// context and the query becomes a single SQL statement.
        /// </summary>
        private List<ViewModelAdditive> GetAdditiveServiceLines(int contractModificationId, int placeId)
        {
            return Get(db =>
            {
                var contractModificationLines = GetTable<ContractModificationLine>(db);

                var contractAdditiveLines = GetTable<ContractAdditiveLine>(db);

                // Joins on DocId = ContractAdditiveId. Each modification line at the given place
                // therefore yields one row for every line of the additive it points to. For
                // example, a modification line whose additive has three lines gives three rows
                // that share the same DocTotal.
                return
                (
                    from contractModificationLine in contractModificationLines
                    join contractAdditiveLine in contractAdditiveLines on contractModificationLine.DocId equals contractAdditiveLine.ContractAdditiveId
                    where contractModificationLine.ContractModificationId == contractModificationId
                    && contractModificationLine.PlaceId == placeId
                    select new
                    {
                        // The anonymous pair keeps both joined rows, so the projection below can
                        // take item data from the additive line and DocTotal from the modification
                        // line.
                        contractModificationLine,
                        contractAdditiveLine
                    }).Select(x => new ViewModelAdditive()
                    {
                        ItemCode = x.contractAdditiveLine.ItemCode,
                        ItemName = x.contractAdditiveLine.ItemName,
                        MeasureUnitId = x.contractAdditiveLine.MeasureUnitId,
                        Quantity = x.contractAdditiveLine.Quantity,
                        PriceUnit = x.contractAdditiveLine.PriceUnit,
                        LineTotal = x.contractAdditiveLine.LineTotal,
                        QuantityBalance = x.contractAdditiveLine.QuantityBalance,
                        LineTotalBalance = x.contractAdditiveLine.LineTotalBalance,
                        BillingType = x.contractAdditiveLine.BillingType,
                        RecurrenceType = x.contractAdditiveLine.RecurrenceType,
                        InstallmentsTotal = x.contractAdditiveLine.InstallmentsTotal,
                        DueDate = x.contractAdditiveLine.DueDate,
                        BirthdayDate = x.contractAdditiveLine.BirthdayDate,
                        AdditivePercent = x.contractAdditiveLine.AdditivePercent,
                        AdditiveQuantity = x.contractAdditiveLine.AdditiveQuantity,
                        AdditivePriceUnit = x.contractAdditiveLine.AdditivePriceUnit,
                        AdditiveLineTotal = x.contractAdditiveLine.AdditiveLineTotal,
                        AdditiveNewQuantityBalance = x.contractAdditiveLine.AdditiveNewQuantityBalance,
                        AdditiveNewTotalBalance = x.contractAdditiveLine.AdditiveNewTotalBalance,
                        Notes = x.contractAdditiveLine.Notes,
                        DocTotal = x.contractModificationLine.DocTotal
                    }).ToList();

            });
        }

        /// <summary>
        /// Uses the same join and projection as GetAdditiveServiceLines and differs only in the
        /// placeId the dispatcher passes. Edit both methods together so the two places return the
        /// same shape.
        /// </summary>
        private List<ViewModelAdditive> GetReadjustmentService(int contractModificationId, int placeId)
        {
            return Get(db =>
            {
                var contractModificationLines = GetTable<ContractModificationLine>(db);

                var contractAdditiveLines = GetTable<ContractAdditiveLine>(db);

                return
                (
                    from contractModificationLine in contractModificationLines
                    join contractAdditiveLine in contractAdditiveLines on contractModificationLine.DocId equals contractAdditiveLine.ContractAdditiveId
                    where contractModificationLine.ContractModificationId == contractModificationId
                    && contractModificationLine.PlaceId == placeId
                    select new
                    {
                        // As in the service query, every field except DocTotal comes from the
                        // additive line.
                        contractModificationLine,
                        contractAdditiveLine
                    }).Select(x => new ViewModelAdditive()
                    {
                        ItemCode = x.contractAdditiveLine.ItemCode,
                        ItemName = x.contractAdditiveLine.ItemName,
                        MeasureUnitId = x.contractAdditiveLine.MeasureUnitId,
                        Quantity = x.contractAdditiveLine.Quantity,
                        PriceUnit = x.contractAdditiveLine.PriceUnit,
                        LineTotal = x.contractAdditiveLine.LineTotal,
                        QuantityBalance = x.contractAdditiveLine.QuantityBalance,
                        LineTotalBalance = x.contractAdditiveLine.LineTotalBalance,
                        BillingType = x.contractAdditiveLine.BillingType,
                        RecurrenceType = x.contractAdditiveLine.RecurrenceType,
                        InstallmentsTotal = x.contractAdditiveLine.InstallmentsTotal,
                        DueDate = x.contractAdditiveLine.DueDate,
                        BirthdayDate = x.contractAdditiveLine.BirthdayDate,
                        AdditivePercent = x.contractAdditiveLine.AdditivePercent,
                        AdditiveQuantity = x.contractAdditiveLine.AdditiveQuantity,
                        AdditivePriceUnit = x.contractAdditiveLine.AdditivePriceUnit,
                        AdditiveLineTotal = x.contractAdditiveLine.AdditiveLineTotal,
                        AdditiveNewQuantityBalance = x.contractAdditiveLine.AdditiveNewQuantityBalance,
                        AdditiveNewTotalBalance = x.contractAdditiveLine.AdditiveNewTotalBalance,
                        Notes = x.contractAdditiveLine.Notes,
                        DocTotal = x.contractModificationLine.DocTotal
                    }).ToList();
            });
        }

        #endregion

        /// <summary>
        /// The first ToList loads every additive row into memory. The descending sort runs in SQL,
        /// while Skip and Take run in memory on that full list.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllWithPagination(int skip)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
              GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                  .OrderByDescending(additive => additive.Id)
                  .ToList()
                  .Skip(skip)
                  .Take(quantityRowsDefined)
                  .ToList()
            );
        }

        /// <summary>
        /// Returns the contract's additives in the order GetListBy gives them. Lines and
        /// adjustments are not loaded.
        /// </summary>
        public List<ContractAdditive> GetAdditiveByContract(int contractId)
        {
            return GetListBy(x => x.ContractId == contractId);
        }

        /// <summary>
        /// Reads all of the contract's additives and then sorts and pages them in memory. skip is a
        /// row offset, not a page number: page three is skip 12 with six rows per page.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditiveByContractWithPagination(int contractId, int skip)
        {
            return GetAdditiveByContract(contractId).OrderByDescending(c => c.Id).Skip(skip).Take(quantityRowsDefined).ToList();
        }

        /// <summary>
        /// Both conditions must hold, so the result is at most the one additive whose Id equals
        /// value and that belongs to contractId. Skip and Take are still applied to it.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllAdditivesOfContractByIdOrNumber(int contractId, int value, int skip)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => additive.ContractId == contractId && additive.Id == value)
                    .OrderByDescending(m => m.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// Matches value against either column. Value 5 returns additive 5 along with every
        /// additive of contract 5, newest first, six per page.
        /// </summary>
        public List<ContractAdditive> GetAllAdditivesByIdOrNumber(int value, int skip)
        {
            return Get<List<ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => additive.Id == value || additive.ContractId == value)
                    .OrderByDescending(m => m.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// A null contractId queries all contracts. Otherwise the result is limited to that
        /// contract. The type list matches through Contains, so an empty list matches no rows.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditiveByType(List<int> type, int skip, int? contractId)
        {
            if (contractId != null)
                return GetAdditivesOriginContractIdByType(type, skip, contractId.Value);
            return GetAllAdditivesByType(type, skip);
        }

        /// <summary>
        /// Same dispatch as GetAdditiveByType, but on StatusId.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditiveByStatus(List<int> status, int skip, int? contractId)
        {
            if (contractId.HasValue)
            {
                return GetAdditivesOriginContractIdByStatus(status, skip, contractId);
            }
            return GetAllAdditivesByStatus(status, skip);
        }

        /// <summary>
        /// A row must match both lists. An empty type list or an empty status list gives no rows.
        /// </summary>
        public List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllAdditivesByTypeAndStatus(List<int> type, List<int> status, int skip, int? contractId)
        {
            if (contractId.HasValue)
            {
                return GetAdditivesOriginContractIdByStatusAndType(type, status, skip, contractId);
            }
            return GetAllAdditivesByStatusAndType(type, status, skip);
        }

        /// <summary>
        /// Called only with a value, but the parameter stays nullable. The comparison of ContractId
        /// to it then works as an equality on the contract id.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditivesOriginContractIdByType(List<int> type, int skip, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => additives.ContractId == contractId && type.Contains(additives.TypeId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }
        /// <summary>
        /// Same contract-scoped paging as the type query, with the filter on StatusId.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditivesOriginContractIdByStatus(List<int> status, int skip, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => additives.ContractId == contractId && status.Contains(additives.StatusId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }
        /// <summary>
        /// Combines the contract, status and type conditions with AND. Each list must hold the
        /// row's value for the row to be returned.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAdditivesOriginContractIdByStatusAndType(List<int> type, List<int> status, int skip, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => additives.ContractId == contractId && status.Contains(additives.StatusId) && type.Contains(additives.TypeId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// Global version of the combined filter. Its row set must match
        /// GetAllPagesOfAllAdditivesPagesBySelectedStatusAndType so the page count agrees with the
        /// pages.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllAdditivesByStatusAndType(List<int> type, List<int> status, int skip)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => status.Contains(additives.StatusId) && type.Contains(additives.TypeId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// Global type filter, paged in SQL the same way as the other filters.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllAdditivesByType(List<int> type, int skip)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => type.Contains(additives.TypeId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// Global status filter, paged in SQL.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllAdditivesByStatus(List<int> status, int skip)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additives => status.Contains(additives.StatusId))
                    .OrderByDescending(c => c.Id)
                    .Skip(skip)
                    .Take(quantityRowsDefined)
                    .ToList()
            );
        }

        /// <summary>
        /// Lists every declared member of ContractAdditiveTypeEnum, using Enum.GetValues and a cast
        /// to the enum type.
        /// </summary>
        private static List<ContractAdditiveTypeEnum> GetAllAdditivesType()
        {
            return Enum.GetValues(typeof(ContractAdditiveTypeEnum)).Cast<ContractAdditiveTypeEnum>().ToList();
        }

        /// <summary>
        /// Lists every declared member of ContractStatusEnum in the same way.
        /// </summary>
        private static List<ContractStatusEnum> GetAllAdditivesStatus()
        {
            return Enum.GetValues(typeof(ContractStatusEnum)).Cast<ContractStatusEnum>().ToList();
        }

        /// <summary>
        /// Returns one entry per TypeId that occurs in the table, with its row count. A type that
        /// no additive uses has no entry, so it does not show up with a quantity of zero.
        /// </summary>
        public List<ContractAdditiveTypeViewModel> GetAllAdditiveTypeGrouping()
        {
            var additivesType = GetAllAdditivesType();
            return Get<List<ContractAdditiveTypeViewModel>>(db =>
                (
                    from additivesTypeGroup in GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db).GroupBy(additive => additive.TypeId)
                    select new ContractAdditiveTypeViewModel()
                    {
                        Id = additivesTypeGroup.Key,
                        Quantity = additivesTypeGroup.Count(),
                    }
                ).ToList()
            );
        }

        /// <summary>
        /// Same as GetAllAdditiveTypeGrouping, but counts only the given contract's additives. A
        /// contract with no additives returns an empty list.
        /// </summary>
        public List<ContractAdditiveTypeViewModel> GetAdditivesTypeOriginContractIdGrouping(int contractId)
        {
            var additivesType = GetAllAdditivesType();
            return Get<List<ContractAdditiveTypeViewModel>>(db =>
                (
                    from additivesTypeGroup in GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db).Where(additive => additive.ContractId == contractId).GroupBy(additive => additive.TypeId)
                    select new ContractAdditiveTypeViewModel()
                    {
                        Id = additivesTypeGroup.Key,
                        Quantity = additivesTypeGroup.Count(),
                    }
                ).ToList()
            );
        }

        /// <summary>
        /// Groups the contract's additives by StatusId. Only statuses present in the data get an
        /// entry.
        /// </summary>
        public List<ContractAdditiveStatusViewModel> GetAdditivesOriginContractIdStatusGrouping(int contractId)
        {
            var additivesStatus = GetAllAdditivesStatus();
            return Get<List<ContractAdditiveStatusViewModel>>(db =>
                (
                    from additivesStatusGroup in GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db).Where(additive => additive.ContractId == contractId).GroupBy(additive => additive.StatusId)
                    select new ContractAdditiveStatusViewModel()
                    {
                        Id = additivesStatusGroup.Key,
                        Quantity = additivesStatusGroup.Count(),
                    }
                ).ToList()
            );
        }

        /// <summary>
        /// Counts additives per StatusId across all contracts. The grouping and the count both run
        /// in SQL.
        /// </summary>
        public List<ContractAdditiveStatusViewModel> GetAllAdditiveStatusGrouping()
        {
            var additivesStatus = GetAllAdditivesStatus();
            return Get<List<ContractAdditiveStatusViewModel>>(db =>
                (
                    from additivesStatusGroup in GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db).GroupBy(additive => additive.StatusId)
                    select new ContractAdditiveStatusViewModel()
                    {
                        Id = additivesStatusGroup.Key,
                        Quantity = additivesStatusGroup.Count(),
                    }
                ).ToList()
            );
        }

        /// <summary>
        /// Loads every additive to count them. With 13 rows, CalculatePagination returns 3.
        /// </summary>
        public int GetAllPagesToPagination()
        {
            return CalculatePagination(GetAll().Count);
        }

        /// <summary>
        /// The row set comes from the same type filter and contractId dispatch as
        /// GetAdditiveByType, without paging. The page count therefore matches the pages that query
        /// returns.
        /// </summary>
        public int GetAllAdditivesPagesBySelectedType(List<int> type, int? contractId)
        {
            return CalculatePagination(GetTotalPagesOfAdditivesPagesBySelectedType(type, contractId).Count);
        }

        /// <summary>
        /// The page count matches GetAdditiveByStatus for the same status list and contract.
        /// </summary>
        public int GetAllAdditivesPagesBySelectedStatus(List<int> status, int? contractId)
        {
            return CalculatePagination(GetTotalPagesOfAdditivesPagesBySelectedStatus(status, contractId).Count);
        }

        /// <summary>
        /// The page count matches GetAllAdditivesByTypeAndStatus for the same lists and contract.
        /// </summary>
        public int GetAllAdditivesPagesBySelectedStatusAndType(List<int> type, List<int> status, int? contractId)
        {
            return CalculatePagination(GetTotalPagesOfAdditivesPagesBySelectedStatusAndType(type, status, contractId).Count);
        }

        /// <summary>
        /// Mirrors the dispatch in GetAdditiveByType but returns the full list, which is only
        /// counted.
        /// </summary>
        private List<ContractAdditive> GetTotalPagesOfAdditivesPagesBySelectedType(List<int> type, int? contractId)
        {
            if (contractId != null)
                return GetAllPagesOfAdditivesOriginContractPagesBySelectedType(type, contractId);
            return GetAllPagesOfAllAdditivesPagesBySelectedType(type);
        }

        /// <summary>
        /// Public, unlike the type version. It returns the full filtered list with no ordering and
        /// no paging.
        /// </summary>
        public List<ContractAdditive> GetTotalPagesOfAdditivesPagesBySelectedStatus(List<int> status, int? contractId)
        {
            if (contractId.HasValue)
            {
                return GetAllPagesOfAdditivesOriginContractPagesBySelectedStatus(status, contractId);
            }
            return GetAllPagesOfAllAdditivesPagesBySelectedStatus(status);
        }

        /// <summary>
        /// Returns the full list for the combined filter. A null contractId covers all contracts.
        /// </summary>
        public List<ContractAdditive> GetTotalPagesOfAdditivesPagesBySelectedStatusAndType(List<int> type, List<int> status, int? contractId)
        {
            if (contractId.HasValue)
            {
                return GetAllPagesOfAdditivesOriginContractPagesBySelectedStatusAndType(type, status, contractId);
            }
            return GetAllPagesOfAllAdditivesPagesBySelectedStatusAndType(type, status);
        }

        /// <summary>
        /// Unpaged version of GetAdditivesOriginContractIdByType. It must filter the same way so
        /// the count it produces matches the paged results.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAdditivesOriginContractPagesBySelectedType(List<int> type, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => type.Contains(additive.TypeId) && additive.ContractId == contractId)
                    .ToList()
            );
        }
        /// <summary>
        /// Unpaged version of the contract-scoped status query.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAdditivesOriginContractPagesBySelectedStatus(List<int> status, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => status.Contains(additive.StatusId) && additive.ContractId == contractId)
                    .ToList()
            );
        }
        /// <summary>
        /// Unpaged version of the contract-scoped status and type query.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAdditivesOriginContractPagesBySelectedStatusAndType(List<int> type, List<int> status, int? contractId)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => status.Contains(additive.StatusId) && additive.ContractId == contractId && type.Contains(additive.TypeId))
                    .ToList()
            );
        }
        /// <summary>
        /// Unpaged version of the global type query.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAllAdditivesPagesBySelectedType(List<int> type)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => type.Contains(additive.TypeId))
                    .ToList()
            );
        }
        /// <summary>
        /// Unpaged version of the global status query.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAllAdditivesPagesBySelectedStatus(List<int> status)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => status.Contains(additive.StatusId))
                    .ToList()
            );
        }
        /// <summary>
        /// Unpaged version of the global status and type query.
        /// </summary>
        private List<Domain.Contracts.ContractAdditives.ContractAdditive> GetAllPagesOfAllAdditivesPagesBySelectedStatusAndType(List<int> type, List<int> status)
        {
            return Get<List<Domain.Contracts.ContractAdditives.ContractAdditive>>(db =>
                GetTable<Domain.Contracts.ContractAdditives.ContractAdditive>(db)
                    .Where(additive => status.Contains(additive.StatusId) && type.Contains(additive.TypeId))
                    .ToList()
            );
        }

        /// <summary>
        /// Counts through GetAdditiveByContract, the same source that
        /// GetAdditiveByContractWithPagination pages.
        /// </summary>
        public int GetAllPagesToPaginationByContractId(int contractId)
        {
            return CalculatePagination(GetAdditiveByContract(contractId).Count);
        }

        /// <summary>
        /// Rounds up the division by the page size. 12 rows gives 12 % 6 = 0 and 2 pages. 13 rows
        /// gives remainder 1, then (13 - 1) / 6 + 1 = 3 pages. 0 rows gives 0 pages.
        /// </summary>
        private static int CalculatePagination(int totalCount)
        {
            var remainder = totalCount % quantityRowsDefined;
            if (remainder == 0)
            {
                return totalCount / quantityRowsDefined;
            }
            return ((totalCount - remainder) / quantityRowsDefined) + 1;
        }

        /// <summary>
        /// Each Ignore keeps a property out of the column mapping, so LinqToDB neither selects nor
        /// writes it. A new property with no matching column would have to be ignored here too.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // AddonHelper.AddonPrefix builds the additive table name. The raw SQL in
            // ExistAdditivePendingApproval hard-codes IV_C1_ContractAdditive, so the two must name
            // the same table.
            string tableNameIV_C1_ContractAdditive = AddonHelper.AddonPrefix("ContractAdditive");

            // Id is both primary key and identity, so the database assigns it on insert. Lines is
            // ignored and filled separately by the line repository.
            fluentMappingBuilder.Entity<Domain.Contracts.ContractAdditives.ContractAdditive>()
                .HasTableName(tableNameIV_C1_ContractAdditive)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.Lines)
                .Ignore(x => x.DateConclusion)
                .Ignore(x => x.ContractAdditiveReadjustTypeEnum)
                .Ignore(x => x.TypeEnum)
                .Ignore(x => x.StatusEnum)
                .Ignore(x => x.ObjTypeSboEnum)
                .Ignore(x => x.ApprovalByEnum)
                .Ignore(x => x.CreatedByEnum)
                .Ignore(x => x.NotGenerateApprovalSequence)
                .Ignore(x => x.ContractTypeEnum)
            ;

            string tableNameIV_C1_ContractModificationLine = AddonHelper.AddonPrefix("ContractModificationLine");

            // Mapped so the Addon region join can read modification lines. PlaceEnum is ignored,
            // and the queries filter on the stored PlaceId column.
            fluentMappingBuilder.Entity<ContractModificationLine>()
                .HasTableName(tableNameIV_C1_ContractModificationLine)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.PlaceEnum)
            ;

            string tableNameIV_C1_ContractAdditiveLine = AddonHelper.AddonPrefix("ContractAdditiveLine");

            // The enum-typed wrappers, helper lists and temporary values are ignored, so only the
            // scalar columns such as ItemCode, the quantities and the totals are read by the Addon
            // projections.
            fluentMappingBuilder.Entity<ContractAdditiveLine>()
                .HasTableName(tableNameIV_C1_ContractAdditiveLine)
                .Ignore(a => a.ContractLineTemp)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.DueDateBase)
                .Ignore(x => x.InicialBalanceQuantity)
                .Ignore(x => x.TaxBase)
                .Ignore(x => x.TaxCalcBase)
                .Ignore(x => x.Guarantee)
                .Ignore(x => x.ApportionmentList)
                .Ignore(x => x.LineList)
                .Ignore(x => x.LineItemList)
                .Ignore(x => x.WeightDefList)
                .Ignore(x => x.SaleRepRangeList)
                .Ignore(x => x.NegotiationList)
                .Ignore(x => x.QuantityOfInstallmentsHasChanged)
                .Ignore(x => x.DisagreedStatusId)
                .Ignore(x => x.CalcDaysProratedFromLastInst)
                .Ignore(x => x.InicialBalance)
                .Ignore(x => x.LineProcessTypeEnum)
                .Ignore(x => x.BillingTypeEnum)
                .Ignore(x => x.TypeEnum)
                .Ignore(x => x.RecurrenceTypeEnum)
                .Ignore(x => x.MeasurementByEnum)
                .Ignore(x => x.SourceEnum)
                .Ignore(x => x.ReadjustmentValueTypeEnum)
                .Ignore(x => x.UseListItemsEnum)
                .Ignore(x => x.CalculationTypeEnum)
                .Ignore(x => x.SaleRepRangeTypeEnum)
                .Ignore(x => x.SaleReportValueSourceEnum)
                .Ignore(x => x.ProductPriceSourceEnum)
                .Ignore(x => x.GuaranteedMinimumTypeEnum)
                .Ignore(x => x.DisagreedStatusEnum)
            ;

            string tableNameIV_C1_FinancialIndex = AddonHelper.AddonPrefix("FinancialIndex");

            // This entity names its key ID, not Id. The Source, State and County name properties
            // are ignored as non-column values.
            fluentMappingBuilder.Entity<FinancialIndex>()
                .HasTableName(tableNameIV_C1_FinancialIndex)
                .HasPrimaryKey(x => x.ID)
                .HasIdentity(x => x.ID)
                .Ignore(x => x.SourceName)
                .Ignore(x => x.StateName)
                .Ignore(x => x.CountyName)
            ;


            // OPRJ is the SAP Business One projects table. It is used unprefixed, and PrjCode is
            // its key.
            string tableNameOPRJ = "OPRJ";

            // Project is the alias from the using directives, so this maps the BusinessOne
            // Projects type and no other type of the same name.
            fluentMappingBuilder.Entity<Project>()
                .HasTableName(tableNameOPRJ)
                .HasPrimaryKey(x => x.PrjCode)
                .Ignore(x => x.Description)
                .Ignore(x => x.IsActive)
            ;

            // OWHS is the SAP Business One warehouses table, used unprefixed.
            string tableNameOWHS = "OWHS";

            // Only the table and its WhsCode key are set here. No identity is declared, so the key
            // value is not assigned by the database.
            fluentMappingBuilder.Entity<warehouse>()
                .HasTableName(tableNameOWHS)
                .HasPrimaryKey(x => x.WhsCode)
            ;
        }
    }
}
