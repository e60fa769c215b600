/*
 * Computes pro rata installment values on a 30-day base. FillByInstallment copies the due date,
 * billing date, total and day count from either an Installment or an InstallmentContractAdditive.
 * CalcDocTotal turns a base value and a day count into a total, and CalcDaysForProrated does the
 * reverse. SetInstallmentDocTotal writes the result back to the filled Installment. Filling must
 * come before the calculations, since they read the DaysForProrated or DocTotal it sets.
 */
using Obberel.DI;
using ContractOne.Common.Localizations;
using Obberel.Framework;
using ContractOne.DI.Contracts.Additivies;
using System;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class InstallmentProrated : TableAdapter
    {
        /// <summary>
        /// The base month length for every calculation here, and the default used when the source
        /// has no day count.
        /// </summary>
        const int DAYS_FOR_PRORATED_TOTAL = 30;
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string DaysForProrated = "DaysForProrated";
            public static readonly string DueDate = "DueDate";
            public static readonly string DateBilling = "DateBilling";
            public static readonly string DocTotal = "DocTotal";
        }

        public struct FieldsDescription
        {
            public static readonly string DaysForProrated = "Dias para pro rata".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string DateBilling = "Data do Faturamento".i18n();
            public static readonly string DocTotal = "Total da parcela".i18n();
        }

        /// <summary>
        /// Set only by the Installment overload of FillByInstallment; the additive overload sets
        /// InstallmentAdditive and leaves this unchanged.
        /// </summary>
        public Installment Installment { get; private set; }
        public InstallmentContractAdditive InstallmentAdditive { get; private set; }


        #region TableAdapterFields
        private readonly TableAdapterField m_DaysForProrated = new TableAdapterField(FieldsName.DaysForProrated,
            FieldsDescription.DaysForProrated, System.Data.DbType.Int32);

        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate,
            FieldsDescription.DueDate, System.Data.DbType.Date);

        private readonly TableAdapterField m_DateBilling = new TableAdapterField(FieldsName.DateBilling,
            FieldsDescription.DateBilling, System.Data.DbType.DateTime);

        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal,
            FieldsDescription.DocTotal, System.Data.DbType.Decimal, 18, 6);
        #endregion

        #region Fields Propeties
        public int DaysForProrated
        {
            get
            {
                return m_DaysForProrated.GetInt32();
            }
            set
            {
                m_DaysForProrated.Value = value;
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

        public DateTime DateBilling
        {
            get
            {
                return m_DateBilling.GetDateTime();
            }
            set
            {
                m_DateBilling.Value = value;
            }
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

        #endregion

        #region Metodos

        public void ValidateDaysForProrated(int qtdDays)
        {
            // Only values above 30 are rejected; zero and negative counts pass this check.
            if (qtdDays > DAYS_FOR_PRORATED_TOTAL)
                throw new Exception("Dias para pro rata inválido".i18n());
        }

        public void FillByInstallment(Installment installment)
        {
            Installment = installment;

            DueDate = installment.DueDate;
            DateBilling = installment.DateBilling;
            DocTotal = installment.DocTotal;
            // A day count of zero is read as a full period, so DaysForProrated becomes 30.
            DaysForProrated = Decimal.Zero.Equals((decimal)installment.DaysForProrated) ? DAYS_FOR_PRORATED_TOTAL : installment.DaysForProrated;
        }

        public void FillByInstallment(InstallmentContractAdditive installment)
        {
            InstallmentAdditive = installment;

            DueDate = installment.DueDate;
            DateBilling = installment.BillingDate;
            DocTotal = installment.DocTotal;
            DaysForProrated = Decimal.Zero.Equals((decimal)installment.DaysForProrated) ? DAYS_FOR_PRORATED_TOTAL : installment.DaysForProrated;
        }

        public void CalcDocTotal(decimal baseValue)
        {
            // Divides before multiplying, then rounds to 6 places. Example: base 300 and 10 days
            // give 300 / 30 * 10 = 100, while base 100 and 10 days give 33.333333.
            DocTotal = Math.Round(baseValue / DAYS_FOR_PRORATED_TOTAL * DaysForProrated, 6);
        }

        public void CalcDaysForProrated(decimal baseValue)
        {
            // Guards the division below: a zero or negative base throws before any day count is
            // stored.
            if (baseValue <= 0)
                throw new Exception("Valor base pro rata não informado".i18n());

            // Math.Round on a decimal uses banker's rounding by default. Example: a DocTotal of
            // 150 and a base of 300 give 30 * 150 / 300 = 15. A result of 7.5 rounds to 8, and 6.5
            // rounds to 6.
            DaysForProrated = Math.Round(DAYS_FOR_PRORATED_TOTAL * DocTotal / baseValue).To<int>();
        }

        /// <summary>
        /// Needs the Installment overload of FillByInstallment first; otherwise Installment is null
        /// and this line throws NullReferenceException.
        /// </summary>
        public void SetInstallmentDocTotal()
        {
            Installment.DocTotal = DocTotal;
        }

        #endregion
    }
}
