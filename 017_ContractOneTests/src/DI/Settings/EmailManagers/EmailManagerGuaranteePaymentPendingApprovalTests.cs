/*
 * Pins down the date window used to pick guarantee payments awaiting approval. Given a reference
 * moment and a count of days, the start and end helpers of EmailManagerService must both fall on
 * the single calendar day that lies that many days before the reference date. The start is
 * expected at 00:00 and the end at 23:59 of that day, so the time of day in the reference moment
 * never shifts the window. A fixed reference date of 2026-09-04 14:35 keeps each expected date
 * exact.
 */
using ContractOne.DI.Settings.EmailManagers;
using System;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    [NUnit.Framework.TestFixture]
    public class EmailManagerGuaranteePaymentPendingApprovalTests
    {
        /// <summary>
        /// Var usado pra simular não haver data para disparo de alerta.
        /// </summary>
        private const int DAYS_TO_ALERT_SAME_DAY = 0;

        /// <summary>
        /// <see cref="DateTime"/> de teste.
        /// </summary>
        private static readonly DateTime CURRENT_DATE = new(2026, 09, 04, 14, 35, 00);

        /// <summary>
        /// Default testes.
        /// </summary>
        private const int DAYS_TO_ALERT_5_DAYS_AGO = 5;

        /// <summary>
        /// Default testes.
        /// </summary>
        private const int DAYS_TO_ALERT_7_DAYS_AGO = 7;

        /// <summary>
        /// 2026-09-04 minus 5 days gives 2026-08-30. Only the date part is compared here, and the
        /// start's time of day is checked in a separate test.
        /// </summary>
        [NUnit.Framework.Test]
        public void DeveConsiderarRetencoesGeradasHaCincoDias()
        {
            var startDate =
                EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(new DateTime(2026, 08, 30)));
        }

        /// <summary>
        /// Seven days back crosses no month boundary from this reference: 2026-09-04 minus 7 is
        /// 2026-08-28.
        /// </summary>
        [NUnit.Framework.Test]
        public void DeveConsiderarRetencoesGeradasHaSeteDias()
        {
            var startDate =
                EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_7_DAYS_AGO);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(new DateTime(2026, 08, 28)));
        }

        /// <summary>
        /// With zero days the window is the reference day itself, 2026-09-04, rather than an empty
        /// range.
        /// </summary>
        [NUnit.Framework.Test]
        public void DeveConsiderarRetencoesGeradasNoMesmoDiaQuandoNaoHaDiasParaAlerta()
        {
            var startDate = EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_SAME_DAY);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(CURRENT_DATE.Date));
        }

        [NUnit.Framework.Test]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_SAME_DAY)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_5_DAYS_AGO)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_7_DAYS_AGO)]
        public void DeveCobrirApenasUmDia(int daysToAlert)
        {
            var startDate = EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, daysToAlert);
            // Start and end are computed separately from the same inputs, so this test is what
            // ties the two helpers to one day; changing only one of them would fail here for at
            // least one case.
            var endDate = EmailManagerService.GetGuaranteePaymentPendingApprovalEndDate(CURRENT_DATE, daysToAlert);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(endDate.Date));
        }

        [NUnit.Framework.Test]
        public void DeveIgnorarAHoraConsiderandoODiaInteiro()
        {
            var startDate = EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            var endDate = EmailManagerService.GetGuaranteePaymentPendingApprovalEndDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);

            // Assert.Multiple reports every failed part at once instead of stopping at the first.
            // Only hour and minute are checked, not seconds or ticks.
            NUnit.Framework.Assert.Multiple(() =>
            {
                NUnit.Framework.Assert.That(startDate.Hour, NUnit.Framework.Is.Zero);
                NUnit.Framework.Assert.That(startDate.Minute, NUnit.Framework.Is.Zero);
                NUnit.Framework.Assert.That(endDate.Hour, NUnit.Framework.Is.EqualTo(23));
                NUnit.Framework.Assert.That(endDate.Minute, NUnit.Framework.Is.EqualTo(59));
            });
        }

        [NUnit.Framework.Test]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_SAME_DAY)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_5_DAYS_AGO)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_7_DAYS_AGO)]
        [NUnit.Framework.TestCase(30)]
        public void DeveRespeitarAQuantidadeDeDiasInformada(int daysToAlert)
        {
            var startDate = EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, daysToAlert);

            // The subtraction runs reference minus start, so a positive day count must put the
            // start in the past; for 30 the start is 2026-08-05.
            NUnit.Framework.Assert.That((CURRENT_DATE.Date - startDate.Date).Days, NUnit.Framework.Is.EqualTo(daysToAlert));
        }

        [NUnit.Framework.Test]
        public void NaoDeveConsiderarRetencoesForaDoIntervaloConfigurado()
        {
            var startDate =
                EmailManagerService.GetGuaranteePaymentPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            var endDate =
                EmailManagerService.GetGuaranteePaymentPendingApprovalEndDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            // The created date is 2026-08-25, five days before the 2026-08-30 window, so InRange
            // with its inclusive start and end bounds must reject it.
            var guaranteePaymentCreateDate = CURRENT_DATE.Date.AddDays(-10);

            NUnit.Framework.Assert.That(guaranteePaymentCreateDate, NUnit.Framework.Is.Not.InRange(startDate, endDate));
        }
    }
}
