/*
 * Models a contract down payment together with its input and nested shapes. The stored entity
 * keeps status, pre-invoice status and source codes as ints and exposes enum views over them. The
 * Add classes carry only what a caller supplies: descriptions and file name and content strings.
 * The stored document and attachment classes carry ids and archive records. StatusViewModel pairs
 * an id with a quantity.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using System;
using System.Collections.Generic;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.ContractDownPayments
{
    public class ContractDownPayment
    {
        public int Id { get; set; }
        public int ContractId { get; set; }
        public int DocEntry { get; set; }
        public int StatusId { get; set; }
        public decimal DocTotal { get; set; }
        public string Comments { get; set; }
        public DateTime DateAdd { get; set; }
        public DateTime DueDate { get; set; }
        /// <summary>
        /// linq2db maps DateUpdate to a SQL smalldatetime column, which keeps minutes but not
        /// seconds.
        /// </summary>
        [Column(DataType = LinqToDB.DataType.SmallDateTime)]
        public DateTime DateUpdate { get; set; }
        public int GroupCode { get; set; }
        public string PayMethCod { get; set; }
        public int IsToPay { get; set; }
        public int SequenceNumberMeasur { get; set; }
        public decimal PaidSum { get; set; }
        public DateTime ReleaseDate { get; set; }
        public int PreInvoiceStatusId { get; set; }
        public int TypeDocumentId { get; set; }
        public int CompanyId { get; set; }
        public int CreatedBy { get; set; }
        public decimal Balance { get; set; }

        /// <summary>
        /// Casts both ways with no range check on CreatedBy.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get => (SourceApplicationEnum)CreatedBy;
            set => CreatedBy = (int)value;
        }

        /// <summary>
        /// Nullable, unlike CreatedBy.
        /// </summary>
        public int? ApprovalBy { get; set; }

        public SourceApplicationEnum ApprovalByEnum
        {
            // A null ApprovalBy reads as None. Setting None stores None's int, so afterwards
            // ApprovalBy is no longer null.
            get => !ApprovalBy.HasValue ? SourceApplicationEnum.None : (SourceApplicationEnum)ApprovalBy.Value;
            set => ApprovalBy = (int)value;
        }

        /// <summary>
        /// IsToPay is an int flag. This returns the negation of Verify.IsNullOrZero applied to it.
        /// </summary>
        public bool IsToPays()
        {
            return !Verify.IsNullOrZero(IsToPay);
        }

        public ContractStatusEnum StatusEnum
        {
            get => (ContractStatusEnum)StatusId;
            // The getter uses a plain cast; the setter converts through the To<int> extension.
            set => StatusId = value.To<int>();
        }

        public PreInvoiceStatusEnum PreInvoiceStatusEnum
        {
            get => (PreInvoiceStatusEnum) PreInvoiceStatusId;
            set => PreInvoiceStatusId = (int) value;
        }

        public bool IsPreInvoiceApproved()
        {
            return PreInvoiceStatusEnum == PreInvoiceStatusEnum.Approved;
        }

        public bool IsPreInvoiceNone()
        {
            return PreInvoiceStatusEnum == PreInvoiceStatusEnum.None;
        }

        /// <summary>
        /// True only for Pending or Disapproved. Approved, None and any other value return false.
        /// </summary>
        public bool CheckApproval()
        {
            return 
                PreInvoiceStatusEnum == PreInvoiceStatusEnum.Pending ||
                PreInvoiceStatusEnum == PreInvoiceStatusEnum.Disapproved;
        }
        /// <summary>
        /// No constructor sets this list, so it stays null until assigned. The Add class below
        /// instead starts with an empty list.
        /// </summary>
        public List<ContractDownPaymentDocument> Documents { get; set; }
    }

    /// <summary>
    /// Input shape for creating a down payment. It has no Id, status or audit fields; those exist
    /// only on ContractDownPayment.
    /// </summary>
    public class ContractDownPaymentAdd
    {
        public ContractDownPaymentAdd()
        {
            // Starts empty so callers can add documents without a null check.
            Documents = new List<ContractDownPaymentDocumentAdd>();
        }

        public int ContractId { get; set; }
        public int CompanyId { get; set; }
        public decimal DocTotal { get; set; }
        public string Comments { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime DueDate { get; set; }
        public int GroupCode { get; set; }
        public string PayMethCod { get; set; }
        public List<ContractDownPaymentDocumentAdd> Documents { get; set; }
    }

    /// <summary>
    /// Stored document of a down payment, with its attachments.
    /// </summary>
    public class ContractDownPaymentDocument
    {
        public ContractDownPaymentDocument()
        {
            Attachments = new List<ContractDownPaymentDocumentAttach>();
        }

        public int Id { get; set; }
        public int ContractDownPaymentDocumentId { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public List<ContractDownPaymentDocumentAttach> Attachments { get; set; }
    }

    public class ContractDownPaymentDocumentAdd
    {
        public ContractDownPaymentDocumentAdd()
        {
            Attachments = new List<ContractDownPaymentDocumentAttachAdd>();
        }

        public string Description { get; set; }
        public string Comments { get; set; }
        public List<ContractDownPaymentDocumentAttachAdd> Attachments { get; set; }
    }

    /// <summary>
    /// Stored attachment. Archives starts as an empty list.
    /// </summary>
    public class ContractDownPaymentDocumentAttach
    {
        public ContractDownPaymentDocumentAttach()
        {
            Archives = new List<Infra.Archives.Archive>();
        }

        public int Id { get; set; }
        public int ContractDownPaymentDocumentId { get; set; }
        public string ExtensionFile { get; set; }
        public int ArchiveId { get; set; }
        public string FileName { get; set; }
        public List<Infra.Archives.Archive> Archives { get; set; }
    }

    /// <summary>
    /// Input attachment. File holds the content as a string and FullFileName holds the name, with
    /// no checks on either.
    /// </summary>
    public class ContractDownPaymentDocumentAttachAdd
    {
        public string FullFileName { get; set; }
        public string File { get; set; }
    }

    public class ContractDownPaymentStatusViewModel
    {
        public int Id { get; set; }
        public int Quantity { get; set; }
    }
}
