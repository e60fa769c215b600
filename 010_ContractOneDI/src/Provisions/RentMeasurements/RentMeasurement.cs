/*
 * Maps one rent measurement header row to its table through TableAdapterField members, and keeps
 * its RentMeasurementLine and RentMeasurementUndertaking children in two in-memory lists. Hooks
 * attached in the constructor tie the children's persistence to the header. Before an add or
 * update the header is validated. After it, the children are given the header's Id, passed to
 * SaveLines and marked Unchanged. FillLines and FillUndertakings reload those lists by that Id,
 * and the Set* methods only assign Status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;

using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements
{
    public class RentMeasurement : TableAdapter
    {
        /// <summary>
        /// Table name built by Prefix.DefaultTableName from "RentMeasurement" and handed to the
        /// base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("RentMeasurement");
        }
        /// <summary>
        /// Each field pairs a column name from FieldsName with a label from FieldsDescription, and
        /// the typed properties below read and write these fields. The numeric arguments, such as
        /// 200 for UserCode or 18 and 6 for DocTotal, are the size settings handed to
        /// TableAdapterField.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField($"{FieldsName.Id}", $"{FieldsDescription.Id}", DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField($"{FieldsName.ContractId}", $"{FieldsDescription.ContractId}", DbType.Int32);
        private readonly TableAdapterField m_ClassificationProvisionType = new TableAdapterField($"{FieldsName.ClassificationProvisionType}", $"{FieldsDescription.ClassificationProvisionType}", DbType.Int32);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField($"{FieldsName.MeasurementId}", $"{FieldsDescription.MeasurementId}", DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField($"{FieldsName.DateAdd}", $"{FieldsDescription.DateAdd}", DbType.DateTime);
        private readonly TableAdapterField m_UserCode = new TableAdapterField($"{FieldsName.UserCode}", $"{FieldsDescription.UserCode}", 200);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField($"{FieldsName.CompanyId}", $"{FieldsDescription.CompanyId}", DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceId = new TableAdapterField($"{FieldsName.BusinessPlaceId}", $"{FieldsDescription.BusinessPlaceId}", DbType.Int32);
        private readonly TableAdapterField m_BusinessPlaceName = new TableAdapterField($"{FieldsName.BusinessPlaceName}", $"{FieldsDescription.BusinessPlaceName}", 200);
        private readonly TableAdapterField m_Cnpj = new TableAdapterField($"{FieldsName.Cnpj}", $"{FieldsDescription.Cnpj}", 50);
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField($"{FieldsName.ReferenceDateInitial}", $"{FieldsDescription.ReferenceDateInitial}", DbType.DateTime);
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField($"{FieldsName.ReferenceDateFinal}", $"{FieldsDescription.ReferenceDateFinal}", DbType.DateTime);
        private readonly TableAdapterField m_DueDate = new TableAdapterField($"{FieldsName.DueDate}", $"{FieldsDescription.DueDate}", DbType.Date);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField($"{FieldsName.DocTotal}", $"{FieldsDescription.DocTotal}", DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Status = new TableAdapterField($"{FieldsName.Status}", $"{FieldsDescription.Status}", DbType.Int32);

        /// <summary>
        /// Attaches the four persistence hooks and starts both child lists empty, so the after-save
        /// hooks and ValidDistributionValue do not meet null lists unless a caller assigns null.
        /// </summary>
        public RentMeasurement() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurement_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurement_OnBeforeUpdate;
            OnAfterAdd += RentMeasurement_OnAfterAdd;
            OnAfterUpdate += RentMeasurement_OnAfterUpdate;

            Lines = new List<RentMeasurementLine>();
            Undertakings = new List<RentMeasurementUndertaking>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the hooks and lists exist before
        /// CopyBy copies from the source measurement.
        /// </summary>
        public RentMeasurement(RentMeasurement measurementRent) : this()
        {
            CopyBy(measurementRent);
        }

        /// <summary>
        /// Runs Validate before ValidDistributionValue, so a header with missing data fails before
        /// the sum check. DateAdd and UserCode are stamped from the server date and the
        /// connection's user name only here, so an update keeps the values set on add.
        /// </summary>
        private void RentMeasurement_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();

            DateAdd = DataBaseAdapter.GetServerDate();
            UserCode = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Only Validate runs on update; the undertaking distribution sum is checked only on add.
        /// </summary>
        private void RentMeasurement_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Every child receives the header's Id before SaveLines runs, since that key is what
        /// FillLines and FillUndertakings search on. Afterwards all children are set to
        /// eState.Unchanged, so a later OnAfterUpdate does not re-stamp them, because it stamps
        /// only children still in eState.Added.
        /// </summary>
        private void RentMeasurement_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.RentMeasurementId = Id);
            Undertakings.ForEach(c => c.RentMeasurementId = Id);

            SaveLines(Lines);
            SaveLines(Undertakings);

            Lines.ForEach(c => c.StateRecord = eState.Unchanged);
            Undertakings.ForEach(c => c.StateRecord = eState.Unchanged);
        }

        /// <summary>
        /// Only children in eState.Added get the Id, because children from an earlier save already
        /// carry it. The full lists still go to SaveLines, and then every child is reset to
        /// Unchanged.
        /// </summary>
        private void RentMeasurement_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            Lines.Where(c => eState.Added.Equals(c.StateRecord))?.ToList().ForEach(c => c.RentMeasurementId = Id);
            Undertakings.Where(c => eState.Added.Equals(c.StateRecord))?.ToList().ForEach(c => c.RentMeasurementId = Id);

            SaveLines(Lines);
            SaveLines(Undertakings);

            Lines.ForEach(c => c.StateRecord = eState.Unchanged);
            Undertakings.ForEach(c => c.StateRecord = eState.Unchanged);
        }

        public List<RentMeasurementLine> Lines { get; set; }
        public List<RentMeasurementUndertaking> Undertakings { get; set; }
        /// <summary>
        /// Id is read by the after-save hooks and by FillLines and FillUndertakings as the value
        /// children are linked by, so it must be set before those run.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ClassificationProvisionType { get => m_ClassificationProvisionType.GetInt32(); set => m_ClassificationProvisionType.Value = value; }
        /// <summary>
        /// Casts the stored int both ways with no range check, so an unknown number yields an enum
        /// value with no named member.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)ClassificationProvisionType; set => ClassificationProvisionType = (int)value; }
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public string UserCode { get => m_UserCode.GetString(); set => m_UserCode.Value = value; }
        public int CompanyId { get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value; }
        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }
        public string BusinessPlaceName { get => m_BusinessPlaceName.GetString(); set => m_BusinessPlaceName.Value = value; }
        public string Cnpj { get => m_Cnpj.GetString(); set => m_Cnpj.Value = value; }
        public DateTime ReferenceDateInitial { get => m_ReferenceDateInitial.GetDateTime(); set => m_ReferenceDateInitial.Value = value; }
        public DateTime ReferenceDateFinal { get => m_ReferenceDateFinal.GetDateTime(); set => m_ReferenceDateFinal.Value = value; }
        public DateTime DueDate { get => m_DueDate.GetDateTime(); set => m_DueDate.Value = value; }
        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }
        /// <summary>
        /// Works the same way as ClassificationProvisionTypeEnum; the IsStatus* predicates compare
        /// against this value.
        /// </summary>
        public RentMeasurementStatusEnum StatusEnum { get => (RentMeasurementStatusEnum)Status; set => Status = (int)value; }

        /// <summary>
        /// Zero ids, a zero DocTotal and a None status count as missing. DocTotal is compared only
        /// with 0m, so a negative total passes. Checks run in the order written, and the first
        /// failure throws with its message.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(ContractId))
                throw new Exception("Contrato não informado");

            if (0.Equals(MeasurementId))
                throw new Exception("Medição não informada");

            if (!Verify.IsValidDate(ReferenceDateInitial))
                throw new Exception("Referência inicial inválida");

            if (!Verify.IsValidDate(ReferenceDateFinal))
                throw new Exception("Referência final inválida");

            if (0m.Equals(DocTotal))
                throw new Exception("Total do documento não informado");

            if (IsStatusNone())
                throw new Exception("Status não informado");
        }

        /// <summary>
        /// Adds the DistributionValue of every undertaking and demands exact decimal equality with
        /// DocTotal. A total of 1000 split as 600 and 400 passes, while 600 and 399.99 throws. An
        /// empty list sums to 0, which after Validate can never match the non-zero DocTotal.
        /// </summary>
        public void ValidDistributionValue()
        {
            var sumUndertakings = Undertakings.Sum(u => u.DistributionValue);

            if (DocTotal != sumUndertakings)
                throw new Exception("Somatório dos valores para distribuição é diferente do total do documento.");
        }

        /// <summary>
        /// Each predicate compares StatusEnum with a single RentMeasurementStatusEnum member;
        /// Validate throws when IsStatusNone is true.
        /// </summary>
        public bool IsStatusNone() => RentMeasurementStatusEnum.None.Equals(StatusEnum);
        public bool IsStatusPartialAllowedProvisioned() => RentMeasurementStatusEnum.PartialAllowedProvisioned.Equals(StatusEnum);
        public bool IsStatusAllowed() => RentMeasurementStatusEnum.Allowed.Equals(StatusEnum);
        public bool IsStatusProvisioned() => RentMeasurementStatusEnum.Provisioned.Equals(StatusEnum);
        public bool IsStatusCanceled() => RentMeasurementStatusEnum.Canceled.Equals(StatusEnum);

        /// <summary>
        /// Replaces Lines with the rows whose RentMeasurementId equals this Id, dropping any
        /// unsaved children held in the list, so Id must already be set.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<RentMeasurementLine>(new KeyValuePair<string, object>(RentMeasurementLine.FieldsName.RentMeasurementId, Id));
        }

        public void FillUndertakings()
        {
            Undertakings = DBContractOne.GetAll<RentMeasurementUndertaking>(new KeyValuePair<string, object>(RentMeasurementUndertaking.FieldsName.RentMeasurementId, Id));
        }

        /// <summary>
        /// These setters only assign StatusEnum and check no current status, so any status can
        /// follow any other.
        /// </summary>
        public void SetAllowed()
        {
            StatusEnum = RentMeasurementStatusEnum.Allowed;
        }

        public void SetPartialAllowedProvisioned()
        {
            StatusEnum = RentMeasurementStatusEnum.PartialAllowedProvisioned;
        }

        public void SetProvisioned()
        {
            StatusEnum = RentMeasurementStatusEnum.Provisioned;
        }

        public void SetCanceled()
        {
            StatusEnum = RentMeasurementStatusEnum.Canceled;
        }

        /// <summary>
        /// A date that fails Verify.IsValidDate is ignored and the current value is kept. A valid
        /// one is stored with its time of day removed by .Date, so both references land at
        /// midnight.
        /// </summary>
        public void SetReferenceInitialAndFinal(DateTime referenceDateInitial, DateTime referenceDateFinal)
        {
            if (Verify.IsValidDate(referenceDateInitial))
                ReferenceDateInitial = referenceDateInitial.Date;

            if (Verify.IsValidDate(referenceDateFinal))
                ReferenceDateFinal = referenceDateFinal.Date;
        }

        /// <summary>
        /// Column names passed as the first argument of each TableAdapterField above.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ClassificationProvisionType = "ClassificationProvisionType";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserCode = "UserCode";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string BusinessPlaceId = "BusinessPlaceId";
            public static readonly string BusinessPlaceName = "BusinessPlaceName";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DueDate = "DueDate";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Status = "Status";
        }

        /// <summary>
        /// Display labels passed as the second argument of each TableAdapterField above.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "Contrato";
            public static readonly string ClassificationProvisionType = "Tipo de prov. (Dist.)";
            public static readonly string MeasurementId = "Medição";
            public static readonly string DateAdd = "Data de Cadastro";
            public static readonly string UserCode = "Cód. Usuário";
            public static readonly string CompanyId = "Empresa";
            public static readonly string BusinessPlaceId = "Código da Filial";
            public static readonly string BusinessPlaceName = "Nome da Filial";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string DueDate = "Vencimento";
            public static readonly string DocTotal = "Total";
            public static readonly string Status = "Status";
        }
    }

}
