/*
 * Checks the window for installments not yet released, where the day count is negative to point
 * forward. The start and end helpers of EmailManagerService must both land on the day that many
 * days after the reference date, from 00:00 to 23:59. The sign convention is the reverse of the
 * pending-approval tests, where a positive count looks back. A fixed reference date of 2026-08-27
 * 14:35 keeps each expected date exact.
 */
using ContractOne.DI.Settings.EmailManagers;
using System;

namespace ContractOne.Tests.DI.Settings.EmailManagers
{
    [NUnit.Framework.TestFixture]
    public class EmailManagerInstallmentPeriodTests
    {
        /// <summary>
        /// <see cref="DateTime"/> de teste.
        /// </summary>
        private static readonly DateTime CURRENT_DATE = new(2026, 08, 27, 14, 35, 00);

        /// <summary>
        /// Aviso feito 10 dias antes do vencimento da parcela.
        /// </summary>
        private static readonly DateTime ALERT_DATE = new(2026, 09, 06);

        /// <summary>
        /// Default testes
        /// </summary>
        private const int DAYS_TO_ALERT_10_DAYS_AHEAD = -10;

        [NUnit.Framework.Test]
        public void DeveAlertarNoDiaEmQueFaltamOsDiasInformados()
        {
            // -10 days from 2026-08-27 gives 2026-09-06, which matches ALERT_DATE.
            var startDate = EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(ALERT_DATE));
        }

        [NUnit.Framework.Test]
        public void DeveCobrirApenasUmDia()
        {
            var startDate = EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);
            // Both helpers take the same inputs; if either moved alone, start and end would fall
            // on different days and this fails.
            var endDate = EmailManagerService.GetInstallmentNotReleasedEndDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(endDate.Date));
        }

        [NUnit.Framework.Test]
        public void DeveIniciarNoPrimeiroInstanteETerminarNoUltimoDoDia()
        {
            var startDate = EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);
            var endDate = EmailManagerService.GetInstallmentNotReleasedEndDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);

            // Only hour and minute are asserted, so seconds in the end bound are left free.
            NUnit.Framework.Assert.Multiple(() =>
            {
                NUnit.Framework.Assert.That(startDate.Hour, NUnit.Framework.Is.Zero);
                NUnit.Framework.Assert.That(startDate.Minute, NUnit.Framework.Is.Zero);
                NUnit.Framework.Assert.That(endDate.Hour, NUnit.Framework.Is.EqualTo(23));
                NUnit.Framework.Assert.That(endDate.Minute, NUnit.Framework.Is.EqualTo(59));
            });
        }

        [NUnit.Framework.Test]
        public void NaoDeveIncluirParcelasJaVencidas()
        {
            var startDate = EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, DAYS_TO_ALERT_10_DAYS_AHEAD);

            // This compares full values, not dates: 2026-09-06 00:00 is after 2026-08-27 14:35.
            // With a day count of 0 the start would be 00:00 on the reference day, earlier than
            // 14:35, so this holds only for a forward lead.
            NUnit.Framework.Assert.That(startDate, NUnit.Framework.Is.GreaterThan(CURRENT_DATE));
        }

        [NUnit.Framework.Test]
        [NUnit.Framework.TestCase(-1, 1)]
        [NUnit.Framework.TestCase(-10, 10)]
        [NUnit.Framework.TestCase(-30, 30)]
        [NUnit.Framework.TestCase(-60, 60)]
        public void DeveRespeitarAQuantidadeDeDiasInformada(int daysToAlert, int diasDeAntecedencia)
        {
            // The subtraction is start minus reference, so a count of -60 must yield +60:
            // 2026-08-27 plus 60 days is 2026-10-26, across two month ends.
            var daysDifference = (EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, daysToAlert).Date - CURRENT_DATE.Date).Days;

            NUnit.Framework.Assert.That(daysDifference, NUnit.Framework.Is.EqualTo(diasDeAntecedencia));
        }

        [NUnit.Framework.Test]
        public void DeveAlertarNoProprioDiaDoVencimentoQuandoNaoHaAntecedencia()
        {
            // A zero lead puts the window on the reference day, 2026-08-27.
            var startDate = EmailManagerService.GetInstallmentNotReleasedStartDate(CURRENT_DATE, 0);

            NUnit.Framework.Assert.That(startDate.Date, NUnit.Framework.Is.EqualTo(CURRENT_DATE.Date));
        }
    }
}
