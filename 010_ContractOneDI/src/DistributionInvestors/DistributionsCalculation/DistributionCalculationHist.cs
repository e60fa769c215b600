/*
 * Maps one history row for a distribution calculation: the calculation id and its status at that
 * moment, a type, a message, a date, a user and an object type. It also holds an in-memory list of
 * beneficiary history entries that is not one of its mapped fields. Type can only be changed
 * through the three SetType methods. Validate collects every missing required value and throws
 * them together in a single ArgumentException. DistributionCalculationHistService builds these
 * rows, and its Add calls Validate before storing them.
 */
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationHist : TableAdapter
    {
        /// <summary>
        /// Not a mapped column; it is filled only through AddBeneficiaryHist and emptied through
        /// ClearBeneficiaryHists.
        /// </summary>
        private readonly List<DistributionCalculationBeneficiaryHist> _beneficiaryHists;

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationId = new TableAdapterField(FieldsName.DistributionCalculationId, FieldsDescription.DistributionCalculationId, DbType.Int32);
        private readonly TableAdapterField m_DistributionCalculationStatus = new TableAdapterField(FieldsName.DistributionCalculationStatus, FieldsDescription.DistributionCalculationStatus, DbType.Int32);
        private readonly TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        /// <summary>
        /// Constructed with a size of 4000 and no DbType; read back as a string.
        /// </summary>
        private readonly TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 4000);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DistributionCalculationHist");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DistributionCalculationId = "DistributionCalculationId";
            public static readonly string DistributionCalculationStatus = "DistributionCalculationStatus";
            public static readonly string Type = "Type";
            public static readonly string Hist = "Hist";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserName = "UserName";
            public static readonly string ObjType = "ObjType";
        }
        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the other descriptions, Id and Type are not passed through i18n.
            /// </summary>
            public static readonly string Id = "Nº";
            public static readonly string DistributionCalculationId = "Distribuição".i18n();
            public static readonly string DistributionCalculationStatus = "Status da Distribuição".i18n();
            public static readonly string Type = "Type";
            public static readonly string Hist = "Histórico".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string ObjType = "Tipo Obj.".i18n();
        }

        /// <summary>
        /// The list is created here and the field is readonly, so BeneficiaryHists is never null.
        /// </summary>
        public DistributionCalculationHist() : base(Definition.TableName, useCodeGeneratorType: false) =>
            _beneficiaryHists = new List<DistributionCalculationBeneficiaryHist>();

        /// <summary>
        /// Returns the same list object, not a copy, so later calls to AddBeneficiaryHist or
        /// ClearBeneficiaryHists show up through this reference.
        /// </summary>
        public IReadOnlyList<DistributionCalculationBeneficiaryHist> BeneficiaryHists => _beneficiaryHists;

        #region [ Propriedades ]

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DistributionCalculationId
        {
            get => m_DistributionCalculationId.GetInt32();
            set => m_DistributionCalculationId.Value = value;
        }

        public int DistributionCalculationStatus
        {
            get => m_DistributionCalculationStatus.GetInt32();
            set => m_DistributionCalculationStatus.Value = value;
        }

        /// <summary>
        /// A plain cast with no range check: a stored 7 reads back as enum value 7 even if no
        /// member has that value.
        /// </summary>
        public DistributionCalculationStatusEnum DistributionCalculationStatusEnum
        {
            get => (DistributionCalculationStatusEnum)this.DistributionCalculationStatus;
            set => this.DistributionCalculationStatus = (int)value;
        }

        /// <summary>
        /// The setter is private, so outside code changes Type only through SetTypePending,
        /// SetTypeSuccces or SetTypeError.
        /// </summary>
        public int Type
        {
            get => m_Type.GetInt32();
            private set => m_Type.Value = value;
        }

        public DistributionCalculationHistTypeEnum TypeEnum
        {
            get => (DistributionCalculationHistTypeEnum)Type;
            private set => Type = (int)value;
        }

        /// <summary>
        /// Each method writes a fixed enum value through TypeEnum, which stores it as its int in
        /// the Type field.
        /// </summary>
        public void SetTypePending() => TypeEnum = DistributionCalculationHistTypeEnum.Pending;
        public void SetTypeSuccces() => TypeEnum = DistributionCalculationHistTypeEnum.Success;
        public void SetTypeError() => TypeEnum = DistributionCalculationHistTypeEnum.Error;

        public string Hist
        {
            get => m_Hist.GetString();
            set => m_Hist.Value = value;
        }

        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        public string UserName
        {
            get => m_UserName.GetString();
            set => m_UserName.Value = value;
        }

        public int ObjType
        {
            get => m_ObjType.GetInt32();
            set => m_ObjType.Value = value;
        }
        #endregion

        /// <summary>
        /// A null argument is ignored without error; duplicates are not checked, so adding the same
        /// entry twice stores it twice.
        /// </summary>
        public void AddBeneficiaryHist(DistributionCalculationBeneficiaryHist beneficiaryHist)
        {
            if (beneficiaryHist != null)
                _beneficiaryHists.Add(beneficiaryHist);
        }

        public void ClearBeneficiaryHists()
        {
            _beneficiaryHists.Clear();
        }

        /// <summary>
        /// Checks six values and adds one message for each missing one. It does not check Type or
        /// the beneficiary list.
        /// </summary>
        public void Validate()
        {
            var erroMessages = new List<string>();

            // Zero and negative ids both count as not given.
            if (DistributionCalculationId <= 0)
                erroMessages.Add("Código da distribuição não informado.".i18n());

            if (DistributionCalculationStatusEnum == DistributionCalculationStatusEnum.None)
                erroMessages.Add("Status da distribuição não informado.".i18n());

            // A message of only spaces counts as missing.
            if (string.IsNullOrWhiteSpace(Hist))
                erroMessages.Add("Histórico não informado.".i18n());

            // DateTime.MinValue, the default value of DateTime, is treated as not set.
            if (DateAdd == DateTime.MinValue)
                erroMessages.Add("Data de adição não informada.".i18n());

            if (string.IsNullOrWhiteSpace(UserName))
                erroMessages.Add("Nome de usuário não informado.".i18n());

            if (ObjType <= 0)
                erroMessages.Add("Tipo de objeto não informado.".i18n());

            // With Hist and UserName both missing, the exception text is the header line followed
            // by those two messages, each on its own line in check order.
            if (erroMessages.Any())
            {
                var newLine = Environment.NewLine;
                var errorMessageString = "Histórico da distribuição:".i18n() + newLine + string.Join(newLine, erroMessages);

                throw new ArgumentException(errorMessageString);
            }
        }
    }
}
