/*
 * Stores and queries contract down payments through the linq2db base repository, with the entity
 * mapped to an add-on-prefixed table. Most list queries filter by contract, id or status, sort by
 * Id descending and return pages of six rows, and matching page-count methods turn the counts of
 * the same filters into a number of pages. GetBalance runs raw SQL against the SBO down payment
 * lines. HasDocCanceled binds SBO document mappings on its connection before it queries.
 * GetApprovalTemplatesCodeAuthorizations asks a stored procedure for approval template codes.
 */
using ContractOne.Domain;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Common.Verifications;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obberel.DI.B1.Documents;
using DocStatus = ContractOne.Domain.Enums.DocStatus;
using ContractDownPayment = ContractOne.Domain.Contracts.ContractDownPayments.ContractDownPayment;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;

namespace ContractOne.Infra.Contracts.ContractDownPayments
{
    public class ContractDownPaymentRepository : BaseRepository<ContractDownPayment>, IContractDownPaymentRepository
    {
        public readonly IContractRepository _contractRepository;
        private readonly IApprovalSboRepository _approvalSboRepository;
        /// <summary>
        /// Page size shared by every paged query here and by CalculatePagination, so changing it
        /// changes both the rows per page and the page counts together.
        /// </summary>
        private const int quantityRowsDefined = 6;

        public ContractDownPaymentRepository(IConnectionControl connectionControl,
                                             IContractRepository contractRepository,
                                             IApprovalSboRepository approvalSboRepository) : base(connectionControl)
        {
            _contractRepository = contractRepository;
            _approvalSboRepository = approvalSboRepository;
        }

        public int Add(ContractDownPayment contractDownPayment)
        {
            // Forwards to the base overload with a default second argument and returns whatever
            // that overload returns.
            return Add(contractDownPayment, default);
        }

        public void Remove(ContractDownPayment contractDownPayment)
        {
            // The base overload takes the entity second, so the default value goes first here.
            Remove(default, contractDownPayment);
        }

        /// <summary>
        /// Hides the base Update of the same signature, so calls made through this type go to the
        /// two-argument overload with a default second argument.
        /// </summary>
        public new void Update(ContractDownPayment contractDownPayment)
        {
            Update(contractDownPayment, default);
        }

        public List<ContractDownPayment> GetAllByContractId(int contractId)
        {
            return GetListBy(x => x.ContractId == contractId);
        }

        /// <summary>
        /// The down payments the contract shows: all of them, whatever their status
        /// (GetApproveDownPaysByContract keeps only the approved ones).
        /// </summary>
        public List<ContractDownPayment> GetShowDownPaysByContract(int contractId)
        {
            return GetListBy(x => x.ContractId == contractId);
        }

        public List<ContractDownPayment> GetApproveDownPaysByContract(int contractId)
        {
            // The filter runs inside the database query, so only the approved rows of the contract
            // are loaded.
            return Get(db => GetTable<ContractDownPayment>(db)
                            .Where(item => item.ContractId == contractId &&
                                          (item.StatusId == (int)ContractStatusEnum.Approved))
                .ToList());
        }

        public List<ContractDownPayment> GetByContractIdUsingPagination(int contractId, int skip)
        {
            // Ordering, Skip and Take are applied in SQL. Skip counts rows, not pages: skip 0
            // returns the six highest ids, and skip 6 returns the seventh to twelfth.
            return Get(db => GetTable<ContractDownPayment>(db)
                            .Where(downPayment => downPayment.ContractId == contractId)
                            .OrderByDescending(d => d.Id)
                            .Skip(skip)
                            .Take(quantityRowsDefined)
                .ToList());
        }

        public List<ContractDownPayment> GetAllUsingPagination(int skip)
        {
            // Loads every down payment and pages in memory, so the cost grows with the whole table
            // rather than with the page.
            var list = GetAll();

            foreach (var item in list)
            {
                if (!item.ApprovalBy.HasValue)
                {
                    // A missing ApprovalBy becomes 0 only on the loaded objects; nothing here
                    // writes them back.
                    item.ApprovalBy = 0;
                }
            }

            return list.OrderByDescending(d => d.Id)
                       .Skip(skip)
                       .Take(quantityRowsDefined)
                       .ToList();
        }

        public List<ContractDownPayment> GetByCodeAndContractId(int id, int contractId, int skip)
        {
            // Id is the mapped primary key, so at most one row matches, and any skip above 0
            // returns an empty list.
            return GetListBy(d => d.Id == id && d.ContractId == contractId)
                .OrderByDescending(d => d.Id)
                .Skip(skip)
                .Take(quantityRowsDefined)
                .ToList();
        }

        public List<ContractDownPayment> GetByCodeOrContractId(int code, int skip)
        {
            // One code is matched against both columns: code 12 returns down payment 12 together
            // with every down payment of contract 12.
            return GetListBy(d => d.Id == code || d.ContractId == code)
                .OrderByDescending(d => d.Id)
                .Skip(skip)
                .Take(quantityRowsDefined)
                .ToList();
        }

        /// <summary>
        /// GetListBy returns a list, so the matching rows are loaded before they are sorted and
        /// paged in memory. An empty status list matches nothing.
        /// </summary>
        public List<ContractDownPayment> GetByStatus(List<int> status, int skip, int? contractId)
        {
            if (contractId != null)
            {
                return GetListBy(d => status.Contains(d.StatusId) && d.ContractId == contractId)
                .OrderByDescending(d => d.Id)
                .Skip(skip)
                .Take(quantityRowsDefined)
                .ToList();
            }

            return GetListBy(d => status.Contains(d.StatusId))
                .OrderByDescending(d => d.Id)
                .Skip(skip)
                .Take(quantityRowsDefined)
                .ToList();
        }

        public int GetAllPagesOfDownpaymentsByContractId(int contractId, int skip)
        {
            // skip is not used; only the total count of the contract's rows decides the page
            // count.
            var downpaymentsCount = GetListBy(x => x.ContractId == contractId).Count;
            return CalculatePagination(downpaymentsCount);
        }

        public int GetAllPagesByStatus(List<int> status, int? contractId)
        {
            // The two branches count with the same filters as the matching branches of
            // GetByStatus, so page counts and pages stay consistent.
            if (contractId != null)
            {
                return GetAllPagesByStatusAndContractId(status, contractId);
            }

            return GetAllPagesByStatusWithOutSelectedContract(status);
        }

        private int GetAllPagesByStatusWithOutSelectedContract(List<int> status)
        {
            var downpaymentsCount = GetListBy(d => status.Contains(d.StatusId)).Count;
            return CalculatePagination(downpaymentsCount);
        }

        private int GetAllPagesByStatusAndContractId(List<int> status, int? contractId)
        {
            var downpaymentsCount = GetListBy(d => status.Contains(d.StatusId) && d.ContractId == contractId).Count;
            return CalculatePagination(downpaymentsCount);
        }

        public int GetAllPagesOfDownPayments(int skip)
        {
            var downpaymentsListCount = GetAll().Count;
            return CalculatePagination(downpaymentsListCount);
        }

        public List<ContractDownPaymentStatusViewModel> GetAllStatus()
        {
            // Groups in the database and returns one entry per StatusId that occurs, with its row
            // count. Statuses with no rows are absent rather than zero.
            return Get(db =>
            {
                return (from downPaymentsStatus in GetTable<ContractDownPayment>(db)
                        group downPaymentsStatus by downPaymentsStatus.StatusId
                            into downPaymentsStatus
                        select new ContractDownPaymentStatusViewModel
                        {
                            Id = downPaymentsStatus.Key,
                            Quantity = downPaymentsStatus.Count()
                        }).ToList();
            });
        }

        public List<ContractDownPaymentStatusViewModel> GetAllStatusGroupByContractId(int contractId)
        {
            return Get(db =>
            {
                return (from downPaymentsStatus in GetTable<ContractDownPayment>(db)
                        .Where(downPayment => downPayment.ContractId == contractId)
                        group downPaymentsStatus by downPaymentsStatus.StatusId
                            into downPaymentsStatus
                        select new ContractDownPaymentStatusViewModel
                        {
                            Id = downPaymentsStatus.Key,
                            Quantity = downPaymentsStatus.Count()
                        }).ToList();
            });
        }

        /// <summary>
        /// Rounds the division up to whole pages: 13 rows leave a rest of 1, giving (13-1)/6+1 = 3
        /// pages; 12 rows give exactly 2; 0 rows give 0.
        /// </summary>
        static int CalculatePagination(int downpaymentsCount)
        {
            var rest = downpaymentsCount % quantityRowsDefined;
            return rest == 0 ? downpaymentsCount / quantityRowsDefined : (downpaymentsCount - rest) / quantityRowsDefined + 1;
        }

        /// <summary>
        /// Computes the balance still available from one SBO down payment for a measurement, read
        /// from DPO15 in the database named by the connection string.
        /// </summary>
        public decimal GetBalance(int measurementId, int docEntry)
        {
            return Get(db =>
            {
                // Balance = PaidNet - DpApplNet - the PaidSum of other measurements' down payment
                // rows for the same DocEntry. The current measurement's sequence number is
                // excluded so its own amount is not subtracted. A row is subtracted only when no
                // row with the same MeasurId joins a measurement whose StatusId is outside 2, 4
                // and 7. ISNULL turns missing values and an empty SUM into 0. Example: PaidNet
                // 1000, DpApplNet 200 and counted rows of 300 give 500.
                var sql = $@"SELECT
	                            (ISNULL(T0.[PaidNet], 0) - ISNULL(T0.[DpApplNet], 0) - ISNULL((SELECT SUM([PaidSum])
	                             FROM [IV_C1_MeasurementDownPayment] AS [MDPSUM1]
                                 WHERE MDPSUM1.[DocEntry] = T0.[DocEntry]
                                 AND MDPSUM1.[SequenceNumberMeasur] != {measurementId}
                                 AND NOT EXISTS (SELECT 1
                                                FROM [IV_C1_MeasurementDownPayment] AS [MDPPROV1]
                                                INNER JOIN [IV_C1_Measurement] AS [MS] ON MS.[Id] = MDPPROV1.[MeasurId]
                                                AND MS.[StatusId] NOT IN (2,4,7)
                                                AND MDPSUM1.[MeasurId] = MDPPROV1.[MeasurId]))
		                        , 0))  
                           FROM [{db.DbConnectionString.DBName}]..[DPO15] AS T0
                           WHERE T0.[DocEntry] = {docEntry}".ToSQLAnsi().IfNullOrIsNull().IfDualDots();

                return db.Execute<decimal>(sql);
            });
        }

        public ContractDownPayment GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public bool ExistAnyPendingOrApproved(int contractId)
        {
            // Loads all of the contract's down payments and stops at the first one that is pending
            // approval or approved. No rows gives false.
            var contractDownPayments = GetAllByContractId(contractId);

            foreach (var item in contractDownPayments)
            {
                if (item.StatusId == (int)ContractStatusEnum.PendingApproval ||
                    item.StatusId == (int)ContractStatusEnum.Approved)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is the add-on prefix applied to the entity's type name, so renaming
            // the class renames the table it reads.
            string tableName = AddonHelper.AddonPrefix($"{nameof(ContractDownPayment)}");

            // Id is the key and an identity, so the database generates it on insert. The ignored
            // properties are not read from or written to columns, so queries leave them at their
            // defaults.
            fluentMappingBuilder.Entity<ContractDownPayment>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.ApprovalByEnum)
                .Ignore(x => x.CreatedByEnum)
                .Ignore(x => x.StatusEnum)
                .Ignore(x => x.PreInvoiceStatusEnum)
                .Ignore(x => x.Balance);
        }

        public bool HasDocCanceled(int docEntry, ContractTypeEnum contractType)
        {
            return Get(db =>
            {
                // The SBO document mappings are bound to the down payment header (ODPO) and the
                // credit note lines based on it (RPC1) on this connection before querying, so the
                // shared document types read those tables here (TableNameSapEnum gives the down
                // payment and its lines one number, so their names are written out).
                var mappingBuilder = new FluentMappingBuilder(new MappingSchema());
                DocumentSbo.DefineMappingScheme(mappingBuilder, "ODPO");
                DocumentLineSbo.DefineMappingScheme(mappingBuilder, "RPC1");
                db.AddMappingSchema(mappingBuilder.Build().MappingSchema);

                ITable<DocumentSbo> table = GetTable<DocumentSbo>(db); //ODPO
                ITable<DocumentLineSbo> tableLine = GetTable<DocumentLineSbo>(db); //RPC1

                // A document counts as cancelled only when the header and at least one line whose
                // BaseType and BaseEntry point to it are both closed; a closed header with no such
                // line returns false.
                string closed = ((char)DocStatus.Close).ToString();
                // The BaseType condition keeps only credit note lines based on purchase down
                // payments. Without it, lines based on other document types with the same entry
                // number would also match the join.
                var result = table.Join(tableLine, ODPO => ODPO.DocEntry, RPC1 => RPC1.BaseEntry,
                                               (ODPO, RPC1) => new { ODPO, RPC1 })
                                .Where(t => t.ODPO.DocEntry == docEntry &&
                                            t.ODPO.DocStatus == closed &&
                                            t.RPC1.LineStatus == closed &&
                                            t.RPC1.BaseType == (int)PurchaseObjectTypeEnum.oPurchaseDownPayments)
                                            .Select(t => t.ODPO);

                // Stops at the first matching joined row instead of loading them.
                return result.Any();
            });
        }

        /// <summary>
        /// Every contract type other than the customer's (sale) maps to the purchase down payment object.
        /// </summary>
        public static eDocumentObjectType GetDownPaymentDocObjTypeByContractType(ContractTypeEnum contractType)
        {
            return contractType == ContractTypeEnum.Customer
                        ? eDocumentObjectType.DownPaymentsSales
                        : eDocumentObjectType.DownPaymentsPurchase;
        }

        public List<int> GetApprovalTemplatesCodeAuthorizations(ContractDownPayment contractDownPayment)
        {
            var modelsIdDb = new List<CodeAuthorizations>();

            // The procedure runs on the repository's connection, and its rows are captured into
            // modelsIdDb for filtering after the call returns.
            Execute(db =>
            {
                // Only the contract and the down payment are passed; the measurement and
                // installment parameters are sent as null.
                modelsIdDb = db.QueryProc<CodeAuthorizations>("\"IV_C1_ProcessAuthorizationAlternative\"",
                                                    new DataParameter("ContractId", contractDownPayment.ContractId),
                                                    new DataParameter("MeansumentId", null),
                                                    new DataParameter("InstallmentId", null),
                                                    new DataParameter("DownPaymentId", contractDownPayment.Id)
                                                    ).ToList();
            });

            // Empty codes and "0" are dropped before the conversion to int: codes "", "0" and "15"
            // give [15].
            return modelsIdDb
                .Where(c => !c.CodeAuthorization.IsNullOrEmpty()
                        && c.CodeAuthorization != "0")
                .Select(c => c.CodeAuthorization.To<int>())
                .ToList();
        }
    }
}
