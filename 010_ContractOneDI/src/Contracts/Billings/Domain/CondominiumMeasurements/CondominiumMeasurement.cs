/*
 * Maps one condominium measurement header to its database table and keeps its distribution lines
 * in step with it. Each column is a TableAdapterField built from the matching FieldsName and
 * FieldsDescription entries, and the typed properties read and write those fields. The constructor
 * hooks the adapter's add and update events: before a write the header is checked, and after it
 * the lines get the header's Id, go through SaveLines and are marked NONE. Lines is either filled
 * by the caller before adding or loaded by FillLines, and the Set methods change the status only
 * in memory.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements
{
    using ContractOne.Common.Localizations;
    using static ContractOne.Domain.Prefix;
    using ContractOne.Common.Verifications;
    using ContractOne.DI.Factory;
    using Obberel.DI;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class CondominiumMeasurement : TableAdapter
    {
        /// <summary>
        /// TableName is computed once by Prefix.DefaultTableName from the base name and handed to
        /// the adapter by the constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("CondominiumMeasurement");
        }

        /// <summary>
        /// Column names; each is paired with the same-named entry of FieldsDescription when the
        /// fields below are built.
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
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DueDate = "DueDate";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Status = "Status";
        }

        /// <summary>
        /// Display labels, in Portuguese, for the columns of the same names.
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
            public static readonly string ReferenceDateInitial = "Referência Inicial";
            public static readonly string ReferenceDateFinal = "Referência Final";
            public static readonly string DueDate = "Vencimento";
            public static readonly string DocTotal = "Total";
            public static readonly string Status = "Status";
        }

        /// <summary>
        /// Id is built with the longest overload, adding 11, 0 and two true flags after its type;
        /// the other numeric and date columns pass only a DbType, apart from DocTotal.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly Obberel.DI.TableAdapterField m_ContractId = new Obberel.DI.TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_ClassificationProvisionType = new Obberel.DI.TableAdapterField(FieldsName.ClassificationProvisionType, FieldsDescription.ClassificationProvisionType, System.Data.DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_MeasurementId = new Obberel.DI.TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_DateAdd = new Obberel.DI.TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        /// <summary>
        /// UserCode and BusinessPlaceName use the overload taking a number instead of a DbType and
        /// are read back with GetString.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_UserCode = new Obberel.DI.TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 200);
        private readonly Obberel.DI.TableAdapterField m_CompanyId = new Obberel.DI.TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_BusinessPlaceId = new Obberel.DI.TableAdapterField(FieldsName.BusinessPlaceId, FieldsDescription.BusinessPlaceId, DbType.Int32);
        private readonly Obberel.DI.TableAdapterField m_BusinessPlaceName = new Obberel.DI.TableAdapterField(FieldsName.BusinessPlaceName, FieldsDescription.BusinessPlaceName, 200);
        private readonly Obberel.DI.TableAdapterField m_ReferenceDateInitial = new Obberel.DI.TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);
        private readonly Obberel.DI.TableAdapterField m_ReferenceDateFinal = new Obberel.DI.TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);
        private readonly Obberel.DI.TableAdapterField m_DueDate = new Obberel.DI.TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        /// <summary>
        /// DocTotal carries the numbers 18 and 6 after Decimal, as DocTotal in ReturnBilling does.
        /// </summary>
        private readonly Obberel.DI.TableAdapterField m_DocTotal = new Obberel.DI.TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly Obberel.DI.TableAdapterField m_Status = new Obberel.DI.TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

        /// <summary>
        /// Handlers are attached here, so every instance, including one made by the copy
        /// constructor through this(), validates before writes and saves its lines after them. Both
        /// lists start empty rather than null, so Sum and ForEach in the handlers work on a new
        /// instance.
        /// </summary>
        public CondominiumMeasurement() : base(Definition.TableName, false)
        {
            OnBeforeAdd += RentMeasurement_OnBeforeAdd;
            OnBeforeUpdate += RentMeasurement_OnBeforeUpdate;
            OnAfterAdd += RentMeasurement_OnAfterAdd;
            OnAfterUpdate += RentMeasurement_OnAfterUpdate;

            OwnersTemp = new List<CondominiumMeasurementOwner>();
            Lines = new List<CondominiumMeasurementLine>();
        }

        /// <summary>
        /// Chaining to this() runs first, so the handlers and the empty lists exist before CopyBy
        /// fills this object from the given measurement.
        /// </summary>
        public CondominiumMeasurement(CondominiumMeasurement condominiumMeasurement) : this()
        {
            CopyBy(condominiumMeasurement);
        }

        /// <summary>
        /// On insert both the header checks and the line-sum check run. Validate goes first, so
        /// when ValidDistributionValue runs DocTotal is already known to be non-zero, and an empty
        /// Lines list, which sums to 0, is rejected.
        /// </summary>
        private void RentMeasurement_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidDistributionValue();
        }

        /// <summary>
        /// On update only the header is checked; the sum of Lines is not compared with DocTotal
        /// here.
        /// </summary>
        private void RentMeasurement_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Runs after the header row is written, so Id is read from the header at that point and
        /// copied into every line before SaveLines, making each line point to its parent. Marking
        /// all lines NONE afterwards keeps the ADD filter in RentMeasurement_OnAfterUpdate from
        /// treating them as new again.
        /// </summary>
        private void RentMeasurement_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.CondominiumMeasurementId = Id);
            SaveLines(Lines);
            Lines.ForEach(c => c.StateRecord = eState.NONE);
        }

        private void RentMeasurement_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only lines still in ADD state get the parent Id; lines loaded by FillLines were
            // queried by this Id and already carry it. The whole Lines list is still passed to
            // SaveLines, and then every line is reset to NONE.
            Lines.Where(c => c.StateRecord == eState.ADD).ToList().ForEach(c => c.CondominiumMeasurementId = Id);
            SaveLines(Lines);
            Lines.ForEach(c => c.StateRecord = eState.NONE);
        }

        /// <summary>
        /// Child lines written with the header; summed by ValidDistributionValue and replaced as a
        /// whole by FillLines.
        /// </summary>
        public List<CondominiumMeasurementLine> Lines { get; set; }

        public List<CondominiumMeasurementOwner> OwnersTemp { get; set; }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }

        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }

        public int ClassificationProvisionType { get => m_ClassificationProvisionType.GetInt32(); set => m_ClassificationProvisionType.Value = value; }
        /// <summary>
        /// Casts the stored int straight to the enum with no range check, so an int with no named
        /// member comes back as an unnamed enum value; StatusEnum works the same way.
        /// </summary>
        public ClassificationProvisionTypeEnum ClassificationProvisionTypeEnum { get => (ClassificationProvisionTypeEnum)ClassificationProvisionType; set => ClassificationProvisionType = (int)value; }

        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }

        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }

        public string UserCode { get => m_UserCode.GetString(); set => m_UserCode.Value = value; }

        public int CompanyId { get => m_CompanyId.GetInt32(); set => m_CompanyId.Value = value; }

        public int BusinessPlaceId { get => m_BusinessPlaceId.GetInt32(); set => m_BusinessPlaceId.Value = value; }

        public string BusinessPlaceName { get => m_BusinessPlaceName.GetString(); set => m_BusinessPlaceName.Value = value; }

        public DateTime ReferenceDateInitial { get => m_ReferenceDateInitial.GetDateTime(); set => m_ReferenceDateInitial.Value = value; }

        public DateTime ReferenceDateFinal { get => m_ReferenceDateFinal.GetDateTime(); set => m_ReferenceDateFinal.Value = value; }

        public DateTime DueDate { get => m_DueDate.GetDateTime(); set => m_DueDate.Value = value; }

        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }

        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }
        public CondominiumMeasurementStatusEnum StatusEnum { get => (CondominiumMeasurementStatusEnum)Status; set => Status = (int)value; }

        /// <summary>
        /// Checks run in this order, and the first failure throws a plain Exception with a
        /// Portuguese message. Zero counts as missing for ContractId, MeasurementId and DocTotal,
        /// so a negative DocTotal passes. Date validity is decided by Verify.IsValidDate, and a
        /// Status of None is rejected, so a status must be set before any add or update.
        /// </summary>
        public void Validate()
        {
            if (ContractId == 0) throw new Exception("Contrato não informado");
            if (MeasurementId == 0) throw new Exception("Medição não informada");
            if (!Verify.IsValidDate(ReferenceDateInitial)) throw new Exception("Referência inicial inválida");
            if (!Verify.IsValidDate(ReferenceDateFinal)) throw new Exception("Referência final inválida");
            if (DocTotal == 0) throw new Exception("Total do documento não informado");
            if (IsStatusNone()) throw new Exception("Status não informado");
        }

        public void ValidDistributionValue()
        {
            var total = Lines.Sum(u => u.MeasurementValue);
            if (DocTotal != total)
                throw new Exception("Somatório dos valores para medição é diferente do total do documento.");
        }

        /// <summary>
        /// The status tests compare the enum form of Status, so they see the same value that the
        /// Set methods below write.
        /// </summary>
        public bool IsStatusNone() => CondominiumMeasurementStatusEnum.None.Equals(StatusEnum);

        public bool IsStatusPartialAllowedProvisioned() => CondominiumMeasurementStatusEnum.PartialAllowedProvisioned.Equals(StatusEnum);

        public bool IsStatusAllowed() => CondominiumMeasurementStatusEnum.Allowed.Equals(StatusEnum);

        public bool IsStatusProvisioned() => CondominiumMeasurementStatusEnum.Provisioned.Equals(StatusEnum);

        public bool IsStatusCanceled() => CondominiumMeasurementStatusEnum.Canceled.Equals(StatusEnum);

        /// <summary>
        /// Queries every CondominiumMeasurementLine whose CondominiumMeasurementId equals this Id
        /// and replaces Lines with the result, dropping any lines held in memory; Id must be set
        /// first.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<CondominiumMeasurementLine>(new KeyValuePair<string, object>(CondominiumMeasurementLine.FieldsName.CondominiumMeasurementId, Id));
        }

        /// <summary>
        /// The Set methods only change Status in memory; an update through the adapter then runs
        /// Validate before writing.
        /// </summary>
        public void SetAllowed()
        {
            StatusEnum = CondominiumMeasurementStatusEnum.Allowed;
        }

        public void SetPartialAllowedProvisioned()
        {
            StatusEnum = CondominiumMeasurementStatusEnum.PartialAllowedProvisioned;
        }

        public void SetProvisioned()
        {
            StatusEnum = CondominiumMeasurementStatusEnum.Provisioned;
        }

        public void SetCanceled()
        {
            StatusEnum = CondominiumMeasurementStatusEnum.Canceled;
        }

        /// <summary>
        /// These tests cast the raw int to
        /// ContractOne.DI.Contracts.ClassificationProvisionTypeEnum, written with its full
        /// namespace, which keeps the type apart from the property of the same name.
        /// </summary>
        public bool IsClassificationProvisionTypeNone() => ContractOne.DI.Contracts.ClassificationProvisionTypeEnum.None.Equals((ContractOne.DI.Contracts.ClassificationProvisionTypeEnum)ClassificationProvisionType);

        public bool IsClassificationProvisionTypeCentralized() => ContractOne.DI.Contracts.ClassificationProvisionTypeEnum.Centralized.Equals((ContractOne.DI.Contracts.ClassificationProvisionTypeEnum)ClassificationProvisionType);

        public bool IsClassificationProvisionTypeSprayed() => ContractOne.DI.Contracts.ClassificationProvisionTypeEnum.Sprayed.Equals((ContractOne.DI.Contracts.ClassificationProvisionTypeEnum)ClassificationProvisionType);
    }
}
