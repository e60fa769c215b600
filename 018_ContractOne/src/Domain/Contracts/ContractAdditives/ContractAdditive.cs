/*
 * Represents a contract additive: its header data, lines, required documents, date and
 * business-partner changes, and multiple adjustments, with int columns also exposed as enums. The
 * constructor creates every child object, so a new instance starts with no null children. Validate
 * does not throw. It collects errors from four private checks into one Exceptions set, so a caller
 * sees all failures together. Small predicates classify the additive by type, by status, and by
 * the SAPbobsCOM document it points to through ObjTypeSbo and DocEntrySbo.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using SAPbobsCOM;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractAdditive
    {
        public ContractAdditive()
        {
            this.MultipleAdjustments = new ContractAdditiveMultipleAdjustment();
            this.AdditiveBusinessPartner = new AdditiveBusinessPartner();
            this.Docs = new List<ContractAdditiveDocument>();
            this.Lines = new List<ContractAdditiveLine>();
            this.DateConclusion = new ContractAdditiveDateConclusion();
        }

        public int Id { get; set; }
        public int StatusId { get; set; }
        public int ContractId { get; set; }
        public int CompanyId { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Data que o Aditivo foi cadastrado ou atualizado
        /// </summary>
        public DateTime DateAdd { get; set; }
        public string UserName { get; set; }
        public string Comments { get; set; }
        public int TypeId { get; set; }
        public decimal DocTotal { get; set; }
        public int QuotationId { get; set; }
        public int OrderId { get; set; }
        public int AdditiveByParticipation { get; set; }
        public int TypeDocumentId { get; set; }
        public int ContractAdditiveReadjustType { get; set; }
        public int ContractTypeId { get; set; }
        public int NotGenerateApprovalSequence { get; set; }

        /// <summary>
        /// Data que foi gravado no banco de dados
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// SAPbobsCOM.BoObjectTypes
        /// </summary>
        public int ObjTypeSbo { get; set; }
        public bool CreatedByContractModification { get; set; }
        public int DocEntrySbo { get; set; }

        /// <summary>
        /// Origem
        /// </summary>
        public int CreatedBy { get; set; }

        /// <summary>
        /// Like every enum view in this class, this casts the backing int both ways with no range
        /// check.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get => (SourceApplicationEnum)CreatedBy;
            set => CreatedBy = (int)value;
        }

        /// <summary>
        /// Origem
        /// </summary>
        public int ApprovalBy { get; set; }

        public SourceApplicationEnum ApprovalByEnum
        {
            get => (SourceApplicationEnum)ApprovalBy;
            set => ApprovalBy = (int)value;
        }

        public List<ContractAdditiveLine> Lines { get; set; }
        public ContractAdditiveMultipleAdjustment MultipleAdjustments { get; set; }
        public AdditiveBusinessPartner AdditiveBusinessPartner { get; set; }
        public List<ContractAdditiveDocument> Docs { get; set; }
        public ContractAdditiveDateConclusion DateConclusion { get; set; }
        public ContractAdditiveReadjustTypeEnum ContractAdditiveReadjustTypeEnum
        {
            get => (ContractAdditiveReadjustTypeEnum)ContractAdditiveReadjustType;
            set => ContractAdditiveReadjustType = (int)value;
        }

        public ContractAdditiveTypeEnum TypeEnum
        {
            get => (ContractAdditiveTypeEnum)TypeId;
            set => TypeId = (int)value;
        }

        public ContractTypeEnum ContractTypeEnum
        {
            get => (ContractTypeEnum)ContractTypeId;
            set => ContractTypeId = (int)value;
        }

        public ContractStatusEnum StatusEnum
        {
            get => (ContractStatusEnum)StatusId;
            set => StatusId = (int)value;
        }

        /// <summary>
        /// True unless Verify.IsNullOrZero accepts the flag value.
        /// </summary>
        public bool IsNotGenerateApprovalSequence()
        {
            return !Verify.IsNullOrZero(this.NotGenerateApprovalSequence);
        }

        public BoObjectTypes ObjTypeSboEnum
        {
            get => (BoObjectTypes)this.ObjTypeSbo;
            // The setter converts through the To<int> extension while the getter casts directly;
            // both use ObjTypeSbo as the backing value.
            set => this.ObjTypeSbo = value.To<int>();
        }

        public Exceptions Validate()
        {
            var exceptions = new Exceptions();

            // All four checks run even after one fails, and each adds at most one error. Errors
            // are ordered as creation date, user name, contract id, then type.
            exceptions.JoinExceptions(CheckIfAdditiveHaveCreationDate());
            exceptions.JoinExceptions(CheckIfExistUserName());
            exceptions.JoinExceptions(CheckIfContractIdIsSet());
            exceptions.JoinExceptions(CheckIfTypeIsNone());

            return exceptions;
        }
        private Exceptions CheckIfTypeIsNone()
        {
            var exceptions = new Exceptions();

            // Only 0 fails, so a non-zero TypeId that matches no ContractAdditiveTypeEnum member
            // still passes.
            if (TypeId.Equals(0))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.EveryAdditiveMustHaveTheTypeIdFieldRequired)));

            return exceptions;
        }

        private Exceptions CheckIfContractIdIsSet()
        {
            var exceptions = new Exceptions();
            if (ContractId.Equals(0))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.EveryAdditiveMustHaveTheContractFieldRequired)));
            return exceptions;
        }

        private Exceptions CheckIfExistUserName()
        {
            var exceptions = new Exceptions();
            // Null or empty fails, but a whitespace-only user name passes.
            if (string.IsNullOrEmpty(UserName))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.EveryAdditiveMustHaveUserTheUserFieldRequired)));
            return exceptions;
        }

        private Exceptions CheckIfAdditiveHaveCreationDate()
        {
            var exceptions = new Exceptions();
            // new DateTime() equals DateTime.MinValue, the default of a DateAdd that was never
            // set.
            if (DateAdd.Equals(new DateTime()))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.EveryAdditiveMustHaveCreationDateTheCreationDateIsRequired)));
            return exceptions;
        }

        /// <summary>
        /// Both conditions must hold. An oQuotations type with DocEntrySbo 0 counts as having no
        /// quotation attached.
        /// </summary>
        public bool HasSalesQuotationAtached() => HasDocumentAtached() && IsSalesQuotation();

        public bool IsSalesQuotation() => this.ObjTypeSboEnum == BoObjectTypes.oQuotations;

        /// <summary>
        /// The decimal cast does not change the test: any non-zero DocEntrySbo, including a
        /// negative one, counts as attached.
        /// </summary>
        public bool HasDocumentAtached() => (decimal)this.DocEntrySbo != decimal.Zero;

        /// <summary>
        /// Only strictly positive values count, so a negative AdditiveByParticipation reads as
        /// false.
        /// </summary>
        public bool IsAdditiveByParticipation() => (decimal)this.AdditiveByParticipation > decimal.Zero;

        /// <summary>
        /// Define a proprieda aditivo de origem na linha do aditivo
        /// </summary>
        public void SetContractAdditiveInLines()
        {
            // Copies this additive's Id onto every line, so it must run after Id is known; while
            // Id is still 0, the lines get 0. It throws if Lines has been set to null.
            Lines.ForEach(line => line.ContractAdditiveFatherId = this.Id);
        }

        public bool IsReactivationAdditive()
        {
            return this.TypeEnum == ContractAdditiveTypeEnum.ReactivationAdditive;
        }
        public bool IsAdditiveOfService()
        {
            return this.TypeEnum == ContractAdditiveTypeEnum.Service;
        }
        /// <summary>
        /// Gives the same result as IsAdditiveOfService.
        /// </summary>
        public bool IsServiceAdditive()
        {
            return this.TypeEnum == ContractAdditiveTypeEnum.Service;
        }

        public bool HasPurchaseQuotationAtached() => HasDocumentAtached() && IsPurchaseQuotations();

        /// <summary>
        /// Compares the values as ints, which gives the same result as comparing the enum values
        /// directly.
        /// </summary>
        public bool IsPurchaseQuotations() => (int)this.ObjTypeSboEnum == (int)BoObjectTypes.oPurchaseQuotations;

        /// <summary>
        /// Only changes StatusId; the current status is not checked first.
        /// </summary>
        public void SetPendingAprovation() => this.StatusEnum = ContractStatusEnum.PendingApproval;

        public bool IsAproved() => this.StatusEnum == ContractStatusEnum.Approved;

        public bool IsPendingCorrection() => this.StatusEnum == ContractStatusEnum.PendingCorrection;
    }
}
