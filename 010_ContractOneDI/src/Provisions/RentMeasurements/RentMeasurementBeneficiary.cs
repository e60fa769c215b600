/*
 * Maps one beneficiary row of a rent measurement product to its table through TableAdapterField
 * members, and holds its RentMeasurementItem children in Items. Validate runs before an add or
 * update. After an add, each item receives this record's Id, goes to SaveLines and is marked
 * Unchanged. Items are written only from that after-add hook, and FillItems reloads them by the
 * same Id. Status changes only through StatusEnum and the Set* methods.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;

using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements
{
    public class RentMeasurementBeneficiary : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Table name from Prefix.DefaultTableName, passed to the base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementBeneficiary");
        }
        /// <summary>
        /// Same pattern as RentMeasurement: each field takes its column name from FieldsName and
        /// its label from FieldsDescription, and the properties below wrap them.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField($"{FieldsName.Id}", $"{FieldsDescription.Id}", DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_RentMeasurementProductId = new TableAdapterField($"{FieldsName.RentMeasurementProductId}", $"{FieldsDescription.RentMeasurementProductId}", DbType.Int32);
        private readonly TableAdapterField m_BeneficiaryId = new TableAdapterField($"{FieldsName.BeneficiaryId}", $"{FieldsDescription.BeneficiaryId}", DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField($"{FieldsName.DateAdd}", $"{FieldsDescription.DateAdd}", DbType.DateTime);
        private readonly TableAdapterField m_UserCode = new TableAdapterField($"{FieldsName.UserCode}", $"{FieldsDescription.UserCode}", 50);
        private readonly TableAdapterField m_CardCode = new TableAdapterField($"{FieldsName.CardCode}", $"{FieldsDescription.CardCode}", 20);
        private readonly TableAdapterField m_CardName = new TableAdapterField($"{FieldsName.CardName}", $"{FieldsDescription.CardName}", 200);
        private readonly TableAdapterField m_PercentageRent = new TableAdapterField($"{FieldsName.PercentageRent}", $"{FieldsDescription.PercentageRent}", DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_RentTotal = new TableAdapterField($"{FieldsName.RentTotal}", $"{FieldsDescription.RentTotal}", DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField($"{FieldsName.Status}", $"{FieldsDescription.Status}", DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementOrderId = new TableAdapterField($"{FieldsName.RentMeasurementOrderId}", $"{FieldsDescription.RentMeasurementOrderId}", DbType.Int32);
        private readonly TableAdapterField m_RentMeasurementInvoiceId = new TableAdapterField($"{FieldsName.RentMeasurementInvoiceId}", $"{FieldsDescription.RentMeasurementInvoiceId}", DbType.Int32);
        private readonly TableAdapterField m_TaxValueRangeId = new TableAdapterField($"{FieldsName.TaxValueRangeId}", $"{FieldsDescription.TaxValueRangeId}", DbType.Int32);
        private readonly TableAdapterField m_TaxSum = new TableAdapterField($"{FieldsName.TaxSum}", $"{FieldsDescription.TaxSum}", DbType.Decimal, 18, 6);

        /// <summary>
        /// Attaches the add and update hooks and starts Items empty. Items are saved only by the
        /// after-add hook, since no after-update hook is attached here.
        /// </summary>
        public RentMeasurementBeneficiary() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurementBeneficiary_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurementBeneficiary_OnBeforeUpdate;
            OnAfterAdd += RentMeasurementBeneficiary_OnAfterAdd;

            Items = new List<RentMeasurementItem>();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the hooks and Items exist before CopyBy
        /// copies from the source.
        /// </summary>
        public RentMeasurementBeneficiary(RentMeasurementBeneficiary measurementRentBeneficiary) : this()
        {
            CopyBy(measurementRentBeneficiary);
        }

        /// <summary>
        /// Validates first, then stamps DateAdd with the server date and UserCode with the
        /// connection's user name; both are set only on add.
        /// </summary>
        private void RentMeasurementBeneficiary_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();

            DateAdd = DataBaseAdapter.GetServerDate();
            UserCode = Connection.Instance.ConnectionParameter.UserName;
        }

        private void RentMeasurementBeneficiary_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Items need this record's Id in RentMeasurementBeneficiaryId before SaveLines, since
        /// FillItems loads them by that value. Then every item is reset to eState.Unchanged.
        /// </summary>
        private void RentMeasurementBeneficiary_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Items.ForEach(c => c.RentMeasurementBeneficiaryId = Id);
            SaveLines(Items);
            
            Items.ForEach(c => c.StateRecord = eState.Unchanged);
        }

        /// <summary>
        /// Not backed by a TableAdapterField, so the caller sets it in memory; in this class only
        /// Validate reads it, to waive the BeneficiaryId check.
        /// </summary>
        public bool IsCentralized { get; set; }

        public List<RentMeasurementItem> Items { get; set; }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int RentMeasurementProductId { get => m_RentMeasurementProductId.GetInt32(); set => m_RentMeasurementProductId.Value = value; }
        public int BeneficiaryId { get => m_BeneficiaryId.GetInt32(); set => m_BeneficiaryId.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public string UserCode { get => m_UserCode.GetString(); set => m_UserCode.Value = value; }
        public string CardCode { get => m_CardCode.GetString(); set => m_CardCode.Value = value; }
        public string CardName { get => m_CardName.GetString(); set => m_CardName.Value = value; }
        public decimal PercentageRent { get => m_PercentageRent.GetDecimal(); set => m_PercentageRent.Value = value; }
        public decimal RentTotal { get => m_RentTotal.GetDecimal(); set => m_RentTotal.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }
        /// <summary>
        /// Casts Status both ways with no range check; the IsStatus* predicates compare against
        /// this value.
        /// </summary>
        public RentMeasurementBeneficiaryStatusEnum StatusEnum { get => (RentMeasurementBeneficiaryStatusEnum)Status; set => Status = (int)value; }
        /// <summary>
        /// RentMeasurementOrderId, RentMeasurementInvoiceId, TaxValueRangeId and TaxSum are not
        /// checked by Validate, so a record may be added with any of them at 0.
        /// </summary>
        public int RentMeasurementOrderId { get => m_RentMeasurementOrderId.GetInt32(); set => m_RentMeasurementOrderId.Value = value; }
        public int RentMeasurementInvoiceId { get => m_RentMeasurementInvoiceId.GetInt32(); set => m_RentMeasurementInvoiceId.Value = value; }
        public int TaxValueRangeId { get => m_TaxValueRangeId.GetInt32(); set => m_TaxValueRangeId.Value = value; }
        public decimal TaxSum { get => m_TaxSum.GetDecimal(); set => m_TaxSum.Value = value; }

        /// <summary>
        /// Checks run in order, and the first failure throws. BeneficiaryId is demanded only for a
        /// record in eState.Added, so an update with BeneficiaryId 0 passes. CardCode must be
        /// non-empty even for a centralized record. PercentageRent and RentTotal fail only when
        /// exactly 0, so values such as 0.5 and 1200 pass, and so does a negative value.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(RentMeasurementProductId))
                throw new Exception("Código da distribuição do produto não informado");

            // Validando apenas se não for centralizado
            if (!IsCentralized && 0.Equals(BeneficiaryId) && eState.Added.Equals(StateRecord))
                throw new Exception("Código do beneficiário não informado");

            if (string.IsNullOrEmpty(CardCode))
                throw new Exception("Código do beneficiário/parceiro não informado");
            
            if (0m.Equals(PercentageRent))
                throw new Exception("% aluguel não informado");

            if (0m.Equals(RentTotal))
                throw new Exception("Total do aluguel não informado");

            if (IsStatusNone())
                throw new Exception("Status não informado");
        }

        /// <summary>
        /// Replaces Items with the rows whose RentMeasurementBeneficiaryId equals this Id, dropping
        /// any unsaved items held in the list, so Id must already be set.
        /// </summary>
        public void FillItems()
        {
            Items = DBContractOne.GetAll<RentMeasurementItem>(new KeyValuePair<string, object>(RentMeasurementItem.FieldsName.RentMeasurementBeneficiaryId, Id));
        }

        /// <summary>
        /// Each predicate compares StatusEnum with one RentMeasurementBeneficiaryStatusEnum member;
        /// a None status makes Validate throw.
        /// </summary>
        public bool IsStatusNone() => RentMeasurementBeneficiaryStatusEnum.None.Equals(StatusEnum);
        public bool IsStatusAllowed() => RentMeasurementBeneficiaryStatusEnum.Allowed.Equals(StatusEnum);
        public bool IsStatusProvisioned() => RentMeasurementBeneficiaryStatusEnum.Provisioned.Equals(StatusEnum);
        public bool IsStatusWaitingRelease() => RentMeasurementBeneficiaryStatusEnum.WaitingRelease.Equals(StatusEnum);

        /// <summary>
        /// The setters assign StatusEnum without checking the current status, so any of them can
        /// follow any other.
        /// </summary>
        public void SetAllowed()
        {
            StatusEnum = RentMeasurementBeneficiaryStatusEnum.Allowed;
        }

        public void SetProvisioned()
        {
            StatusEnum = RentMeasurementBeneficiaryStatusEnum.Provisioned;
        }

        public void SetWaitingRelease()
        {
            StatusEnum = RentMeasurementBeneficiaryStatusEnum.WaitingRelease;
        }

        /// <summary>
        /// Column names passed as the first argument of each TableAdapterField above; FillItems
        /// filters with RentMeasurementItem's own FieldsName instead.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string RentMeasurementProductId = "RentMeasurementProductId";
            public static readonly string BeneficiaryId = "BeneficiaryId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserCode = "UserCode";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string PercentageRent = "PercentageRent";
            public static readonly string RentTotal = "RentTotal";
            public static readonly string Status = "Status";
            public static readonly string RentMeasurementOrderId = "RentMeasurementOrderId";
            public static readonly string RentMeasurementInvoiceId = "RentMeasurementInvoiceId";
            public static readonly string TaxValueRangeId = "TaxValueRangeId";
            public static readonly string TaxSum = "TaxSum";
        }

        /// <summary>
        /// Labels passed as the second argument of each TableAdapterField above.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string RentMeasurementProductId = "Cód. Med. Produto";
            public static readonly string BeneficiaryId = "Cód. Benef.";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string UserCode = "Cód. Usuário";
            public static readonly string CardCode = "Código do Parceiro";
            public static readonly string CardName = "Nome do Parceiro";
            public static readonly string PercentageRent = "% Aluguel";
            public static readonly string RentTotal = "Total Aluguel";
            public static readonly string Status = "Status";
            public static readonly string RentMeasurementOrderId = "Cód. Med. Pedido";
            public static readonly string RentMeasurementInvoiceId = "Cód. Med. Nota";
            public static readonly string TaxValueRangeId = "Cód. Inter. Imposto";
            public static readonly string TaxSum = "Total do Imposto";
        }
    }
}
