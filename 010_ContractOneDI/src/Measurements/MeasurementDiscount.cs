/*
 * Holds one discount line of a measurement as a table row and keeps DiscTotal derived from
 * DocTotal, DiscValue and the discount type. A row is either linked to a contract discount line,
 * filled through FillByLine with a nonzero ContractDiscountId and a DiscBalance, or unlinked with
 * a ContractDiscountId of 0. A new DiscValue passes two checks when the record is not being
 * created. The PropertyChanging handler, in modify state, rejects pending totals that exceed the
 * line balance. The PropertyChanged handler then checks the type and either the line balance or
 * DocTotal, and recalculates DiscTotal. Before each add or update, one shared handler checks the
 * required fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
#pragma warning disable 612

namespace ContractOne.DI.Measurements
{
    public class MeasurementDiscount : TableAdapter
    {
        #region Constantes
        #region TableName
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementDiscount");
        }
        #endregion

        #region Fields
        /// <summary>
        /// The change handlers compare e.PropertyName against these strings, so they must match the
        /// property names exactly.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ContractDiscountId = "ContractDiscountId";
            public static readonly string DiscountGroupId = "DiscountGroupId";
            public static readonly string Description = "Description";
            public static readonly string TypeId = "TypeId";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string DueDate = "DueDate";
            public static readonly string DiscValue = "DiscValue";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string NotDeduce = "NotDeduce";
            public static readonly string DiscBalance = "DiscBalance";
            public static readonly string Manual = "Manual";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string ContractDiscountId = "Linha de Desconto".i18n();
            public static readonly string DiscountGroupId = "Grupo".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string TypeId = "Tipo do Desconto".i18n();
            public static readonly string InstallmentId = "Numero da Parcela".i18n();
            public static readonly string DueDate = "Vencimento da Parcela".i18n();
            public static readonly string Manual = "Manual".i18n();
            public static readonly string DiscValue = "Valor do Desconto".i18n();
            public static readonly string DocTotal = "Total Medido".i18n();
            public static readonly string DiscTotal = "Total Desconto".i18n();
            public static readonly string NotDeduce = "Não Deduzir na Base de Cálculo".i18n();
            public static readonly string DiscBalance = "Saldo do Desconto".i18n();
        }
        #endregion
        #endregion

        #region Atributos
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        private TableAdapterField m_ContractDiscountId = new TableAdapterField(FieldsName.ContractDiscountId, FieldsDescription.ContractDiscountId, System.Data.DbType.Int32);
        private TableAdapterField m_DiscountGroupId = new TableAdapterField(FieldsName.DiscountGroupId, FieldsDescription.DiscountGroupId, System.Data.DbType.Int32);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, System.Data.DbType.Int32);
        private TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, System.Data.DbType.Int32);
        private TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, System.Data.DbType.DateTime);
        private TableAdapterField m_Manual = new TableAdapterField(FieldsName.Manual, FieldsDescription.Manual, System.Data.DbType.Boolean);
        private TableAdapterField m_DiscValue = new TableAdapterField(FieldsName.DiscValue, FieldsDescription.DiscValue, System.Data.DbType.Decimal);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, System.Data.DbType.Decimal);
        private TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, System.Data.DbType.Decimal);
        private TableAdapterField m_NotDeduce = new TableAdapterField(FieldsName.NotDeduce, FieldsDescription.NotDeduce, System.Data.DbType.Boolean);
        private TableAdapterField m_DiscBalance = new TableAdapterField(FieldsName.DiscBalance, FieldsDescription.DiscBalance, System.Data.DbType.Decimal);
        #endregion

        #region Construtores
        /// <summary>
        /// Add and Update share one validation handler, so inserts and updates enforce the same
        /// required fields.
        /// </summary>
        public MeasurementDiscount() : base(Definition.TableName, false)
        {
            // Only these properties raise PropertyChanged to the handler below.
            PropertyChangedNotify = new List<string>
            {
                FieldsName.DocTotal, FieldsName.DiscValue , FieldsName.Manual, FieldsName.TypeId
            };
            PropertyChanged += MeasurementDiscount_PropertyChanged;
            PropertyChanging += MeasurementDiscount_PropertyChanging;
            // Of the fields, only DiscValue raises PropertyChanging, the one the handler below
            // acts on.
            PropertyChangingNotify = new List<string>
            {
                FieldsName.DiscValue
            };
            OnBeforeAdd += MeasurementDiscount_OnBeforeSave;
            OnBeforeUpdate += MeasurementDiscount_OnBeforeSave;

        }

        /// <summary>
        /// Chaining to this() attaches the notify lists and handlers before CopyBy copies the
        /// values.
        /// </summary>
        public MeasurementDiscount(MeasurementDiscount pMeasurementDiscount) : this()
        {
            CopyBy(pMeasurementDiscount);
        }


        #endregion

        #region Propriedades
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        public int MeasurementId
        {
            get
            {
                return m_MeasurementId.GetInt32();
            }
            set
            {
                m_MeasurementId.Value = value;
            }
        }

        public int ContractDiscountId
        {
            get
            {
                return m_ContractDiscountId.GetInt32();
            }
            private set
            {
                m_ContractDiscountId.Value = value;
            }
        }

        public int DiscountGroupId
        {
            get
            {
                return m_DiscountGroupId.GetInt32();
            }
            set
            {
                m_DiscountGroupId.Value = value;
            }
        }

        public string Description
        {
            get
            {
                return m_Description.GetString();
            }
            set
            {
                m_Description.Value = value;
            }
        }

        public int TypeId
        {
            get
            {
                return m_TypeId.GetInt32();
            }
            set
            {
                m_TypeId.Value = value;
            }
        }

        public int InstallmentId
        {
            get
            {
                return m_InstallmentId.GetInt32();
            }
            private set
            {
                m_InstallmentId.Value = value;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return m_DueDate.GetDateTime();
            }
            set
            {
                m_DueDate.Value = value;
            }
        }


        /// <summary>
        /// Setting TypeEnum writes TypeId, which is on the notify list, so changing the type
        /// recalculates DiscTotal except while the record is being created.
        /// </summary>
        public TypeValueEnum TypeEnum
        {
            get { return (TypeValueEnum)TypeId; }
            set { TypeId = value.To<int>(); }
        }



        public decimal DocTotal
        {
            get
            {
                return m_DocTotal.GetDecimal();
            }
            set
            {
                m_DocTotal.Value = value;
            }
        }

        public decimal DiscValue
        {
            get
            {
                return m_DiscValue.GetDecimal();
            }
            set
            {
                m_DiscValue.Value = value;
            }
        }


        /// <summary>
        /// DiscTotal is not on the notify list, so the handler's own writes to it do not re-enter
        /// the handler.
        /// </summary>
        public decimal DiscTotal
        {
            get
            {
                return m_DiscTotal.GetDecimal();
            }
            set
            {
                m_DiscTotal.Value = value;
            }
        }

        public bool NotDeduce
        {
            get
            {
                return m_NotDeduce.GetBoolean();
            }
            set
            {
                m_NotDeduce.Value = value;
            }
        }

        /// <summary>
        /// DiscBalance is copied from the contract line in FillByLine and is read by the
        /// PropertyChanging balance check.
        /// </summary>
        public decimal DiscBalance
        {
            get
            {
                return m_DiscBalance.GetDecimal();
            }
            set
            {
                m_DiscBalance.Value = value;
            }
        }

        public bool Manual
        {
            get
            {
                return m_Manual.GetBoolean();
            }
            set
            {
                m_Manual.Value = value;
            }
        }



        #endregion

        #region Métodos
        /// <summary>
        /// The checks run in order and the first failure throws. A 0 MeasurementId or TypeId counts
        /// as missing.
        /// </summary>
        private void MeasurementDiscount_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            if (MeasurementId == 0)
                throw new Exception("O desconto da medição deve conter o código da medição.".i18n());

            if (TypeId == 0)
                throw new Exception("O desconto da medição deve ter um tipo de medição.".i18n());

            if (Verify.IsNullOrEmpty(Description))
                throw new Exception("Não definido descrição do desconto.".i18n());

            if (Verify.IsNullOrZero(DiscValue))
                throw new Exception("O valor do desconto não pode ser Zero.".i18n());
            CheckIfDiscountGroupIsEmpty();
        }
        /// <summary>
        /// A group id of 0 or below throws an ArgumentException. The other save checks throw a
        /// plain Exception.
        /// </summary>
        public void CheckIfDiscountGroupIsEmpty()
        {
            if (!(DiscountGroupId > 0))
                throw new ArgumentException("O grupo do desconto é obrigatório".i18n());
        }


        /// <summary>
        /// Flow for DiscValue: the value is validated, DiscTotal is refreshed, and a Manual row's
        /// type is checked again. DocTotal and TypeId changes only refresh DiscTotal.
        /// </summary>
        private void MeasurementDiscount_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While the record is being created, nothing below runs: no checks and no DiscTotal
            // refresh.
            if (Verify.IsEqualStateRecord(this, eState.stCreateRecord))
                return;
            List<string> lParameters = new List<string>() { FieldsName.DocTotal, FieldsName.DiscValue, FieldsName.TypeId };
            if (e.PropertyName == FieldsName.DiscValue)
            {
                // A linked row is checked against its contract line balance; an unlinked row is
                // checked against its type and DocTotal.
                if (ContractDiscountId != 0)
                    ContractDiscountLineBalance.CheckifExistsEnoughBalance(this);
                else
                {
                    // For an unlinked row, CheckDiscountType throws for any type but Value, so
                    // only Value rows reach the DocTotal comparison.
                    CheckDiscountType(TypeEnum);
                    CheckIfDiscValueLessThanMeasurementValue(DiscValue);
                }
            }
            // DiscTotal is recalculated whenever DocTotal, DiscValue or TypeId changes.
            if (lParameters.Contains(e.PropertyName))
                RefreshTotal();


            // This runs after the refresh, so if it throws, DiscTotal already holds the
            // recalculated value.
            if (e.PropertyName == FieldsName.DiscValue && Manual)
                CheckDiscountType(TypeEnum);
        }

        /// <summary>
        /// The compare is strict. With DocTotal 1,000, a discount of 1,000 passes and 1,000.01
        /// throws. The create-state return matters for direct public calls, since the change
        /// handler already returns in that state.
        /// </summary>
        public void CheckIfDiscValueLessThanMeasurementValue(decimal discValue)
        {
            if (StateRecord == eState.stCreateRecord)
                return;
            if (discValue > DocTotal)
                throw new Exception("O valor dos descontos é maior que o saldo da medição".i18n());
        }

        /// <summary>
        /// This handler runs before DiscValue changes and only in modify state, so a new record
        /// never reaches it.
        /// </summary>
        private void MeasurementDiscount_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == FieldsName.DiscValue && IsModifyState())
            {
                decimal lDocTotal = m_DocTotal.ValueNew.To<decimal>();
                decimal lDiscValue = m_DiscValue.ValueNew.To<decimal>();

                // A DocTotal of 0 or below rejects any new DiscValue, whatever the type.
                lDocTotal.ThowExceptionIfLessOrEqualZero();

                if (TypeEnum == TypeValueEnum.Percentage)
                    lDiscValue.ThowExceptionIfNotPercentValue();

                // The new value is rejected when the discount it would produce is larger than
                // DiscBalance. For example, a Percentage discount of 10 on a DocTotal of 5,000
                // gives a total of 500, which needs a balance of at least 500. The total is
                // computed here from the pending values, without writing DiscTotal. Only a discount
                // linked to a contract line has a balance; an unlinked one is checked against
                // DocTotal when the change is made.
                decimal lDiscTotal = TypeEnum == TypeValueEnum.Percentage ? lDocTotal * lDiscValue / 100
                    : TypeEnum == TypeValueEnum.Value ? lDiscValue : DiscTotal;
                if (ContractDiscountId != 0 && DiscBalance < lDiscTotal)
                    throw new NotEnoughBalanceLineException();
            }
        }

        /// <summary>
        /// With Percentage, DocTotal 2,000 and DiscValue 15, DiscTotal becomes 2,000 * 15 / 100 =
        /// 300. With Value, it equals DiscValue. Any other type keeps the current DiscTotal. The
        /// result is written to DiscTotal before it is returned.
        /// </summary>
        private decimal GetDiscTotal(decimal value)
        {
            switch (TypeEnum)
            {
                case TypeValueEnum.Percentage:
                    DiscTotal = DocTotal * DiscValue / 100;
                    break;
                case TypeValueEnum.Value:
                    DiscTotal = DiscValue;
                    break;
            }

            return DiscTotal;
        }

        /// <summary>
        /// Every type but Value throws. The first check only sets the message for unlinked rows: an
        /// unlinked Percentage gets an Exception, a linked Percentage gets an ArgumentException.
        /// </summary>
        public void CheckDiscountType(TypeValueEnum type)
        {

            if (ContractDiscountId == 0 && type != TypeValueEnum.Value)
                throw new Exception("Desconto desvinculado ao contrato só pode ser do tipo Valor.".i18n());

            if (type != TypeValueEnum.Value)
            {
                throw new ArgumentException("Este tipo de desconto não permite informar o valor.".i18n());
            }
        }

        /// <summary>
        /// GetDiscTotal has already written DiscTotal, so this assignment stores the same value
        /// again.
        /// </summary>
        private void RefreshTotal()
        {
           DiscTotal = GetDiscTotal(DiscTotal);
        }

        /// <summary>
        /// Uses the same calculation as GetDiscTotal, also writing DiscTotal, and returns the
        /// discount total.
        /// </summary>
        public decimal GetDiscValue()
        {
            switch (TypeEnum)
            {
                case TypeValueEnum.Percentage:
                    DiscTotal = DocTotal * DiscValue / 100;
                    break;
                case TypeValueEnum.Value:
                    DiscTotal = DiscValue;
                    break;
            }

            return DiscTotal;
        }
        /// <summary>
        /// ContractDiscountId, TypeEnum and DiscBalance are set before DiscValue, so any change
        /// handlers that fire on DiscValue treat the row as linked and use the line's type and
        /// balance.
        /// </summary>
        public void FillByLine(ContractDiscountLine pContratDiscount)
        {
            ContractDiscountId = pContratDiscount.Id;
            Description = pContratDiscount.Description;
            TypeEnum = pContratDiscount.TypeValueEnum;
            DiscBalance = pContratDiscount.DiscBalance;
            InstallmentId = pContratDiscount.InstallmentId;
            DiscountGroupId = pContratDiscount.DiscountGroupId;
            NotDeduce = pContratDiscount.NotDeduce;
            // A due date is copied only for a line tied to an installment; otherwise DueDate is
            // left as it was.
            if (InstallmentId != 0)
                DueDate = pContratDiscount.DueDate;

            // A Value line takes its whole remaining balance as the discount: a balance of 750
            // gives DiscValue 750. A Percentage line takes its rate, and other types leave
            // DiscValue unchanged.
            if (TypeEnum == TypeValueEnum.Value)
                DiscValue = pContratDiscount.DiscBalance;

            if (TypeEnum == TypeValueEnum.Percentage)
                DiscValue = pContratDiscount.DiscValue;
        }

        /// <summary>
        /// The group is loaded by key before either field is assigned, and NotDeduce is copied from
        /// the group's NotDeduceBaseCalc.
        /// </summary>
        public void SetNotDeducedByDiscount(int discountGroupId)
        {
            DiscountGroup lDiscount = DBContractOne.GetByKey<DiscountGroup >(discountGroupId,"Grupo de Desconto".i18n());
            DiscountGroupId = discountGroupId;
            NotDeduce = lDiscount.NotDeduceBaseCalc;
        }

        #endregion
    }
}
