/*
 * Checks the window for measurements awaiting approval. For a reference moment and a positive
 * count of days, the start and end helpers of EmailManagerService must both fall on the single day
 * that many days earlier, spanning 00:00 to 23:59. The expectations mirror those for guarantee
 * payments, but the reference is 2026-09-02 14:35, so the five-day and seven-day cases cross back
 * over the end of August.
 */
using ContractOne.DI.Settings.EmailManagers;
using System;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    [NUnit.Framework.TestFixture]
    public class EmailManagerMeasurementPendingApprovalTests
    {
        /// <summary>
        /// <see cref="DateTime"/> de teste.
        /// </summary>
        private static readonly DateTime CURRENT_DATE = new(2026, 09, 02, 14, 35, 00);

        /// <summary>
        /// Var usado pra simular não haver data para disparo de alerta.
        /// </summary>
        private const int DAYS_TO_ALERT_SAME_DAY = 0;

        /// <summary>
        /// Default testes.
        /// </summary>
        private const int DAYS_TO_ALERT_5_DAYS_AGO = 5;

        /// <summary>
        /// Default testes.
        /// </summary>
        private const int DAYS_TO_ALERT_7_DAYS_AGO = 7;

        [NUnit.Framework.Test]
        public void DeveConsiderarMedicoesGeradasHaCincoDias()
        {
            // 2026-09-02 minus 5 days steps back over the month boundary to 2026-08-28.
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(new DateTime(2026, 08, 28)));
        }

        [NUnit.Framework.Test]
        public void DeveConsiderarMedicoesGeradasHaSeteDias()
        {
            // Minus 7 from 2026-09-02 gives 2026-08-26.
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_7_DAYS_AGO);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(new DateTime(2026, 08, 26)));
        }

        [NUnit.Framework.Test]
        public void DeveConsiderarMedicoesGeradasNoMesmoDiaQuandoNaoHaDiasParaAlerta()
        {
            // Zero days keeps the window on 2026-09-02 itself.
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_SAME_DAY);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(CURRENT_DATE.Date));
        }

        [NUnit.Framework.Test]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_SAME_DAY)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_5_DAYS_AGO)]
        [NUnit.Framework.TestCase(DAYS_TO_ALERT_7_DAYS_AGO)]
        public void DeveCobrirApenasUmDia(int daysToAlert)
        {
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, daysToAlert);
            // Start and end are computed independently; this check is what ties them to the same
            // date in each case.
            var endDate = EmailManagerService.GetMeasurementPendingApprovalEndDate(CURRENT_DATE, daysToAlert);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(endDate.Date));
        }

        [NUnit.Framework.Test]
        public void DeveIgnorarAHoraConsiderandoODiaInteiro()
        {
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            var endDate = EmailManagerService.GetMeasurementPendingApprovalEndDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);

            // Assert.Multiple collects all four outcomes together; seconds and ticks are not
            // checked.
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
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, daysToAlert);

            // Reference minus start must equal the count, so the start lies in the past; for 30 it
            // is 2026-08-03.
            NUnit.Framework.Assert.That((CURRENT_DATE.Date - startDate.Date).Days, NUnit.Framework.Is.EqualTo(daysToAlert));
        }

        [NUnit.Framework.Test]
        public void NaoDeveConsiderarMedicoesForaDoIntervaloConfigurado()
        {
            var startDate = EmailManagerService.GetMeasurementPendingApprovalStartDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            var endDate = EmailManagerService.GetMeasurementPendingApprovalEndDate(CURRENT_DATE, DAYS_TO_ALERT_5_DAYS_AGO);
            // Ten days back is 2026-08-23, five days before the 2026-08-28 window, so the
            // inclusive range check must exclude it.
            var measurementCreateDate = CURRENT_DATE.Date.AddDays(-10);

            NUnit.Framework.Assert.That(measurementCreateDate, NUnit.Framework.Is.Not.InRange(startDate, endDate));
        }
    }
}
