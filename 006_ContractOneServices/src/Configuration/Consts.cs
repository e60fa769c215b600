/*
 * Holds constants shared by the configuration code: the add-on database name, the default run
 * intervals in minutes that ConnectionParamElement uses as defaults, and a minute-to-millisecond
 * factor.
 */
namespace ContractOne.Services.Configuration
{
    public class Consts
    {
        #region Consts Banco de Dados

        public const string BancoDeDadosDoAddOn = "SBO_TaxOne";

        #endregion

        #region Consts Interval

        public const int IntervaloPadraoDaExecucaoDosServicosEmMinutos = 1;
        public const int IntervaloPadraoDaExecucaoDoEnvioDeEmailEmMinutos = 60;
        public const int IntervaloPadraoDaExecucaoDaImportacaoDeContratosEmMinutos = 1;
        public const int IntervaloPadraoDaExecucaoDoImportadorWebHookEmMinutos = 1;
        public const int IntervaloPadraoDaExecucaoDoFaturamentoAutomaticoEmMinutos = 60;

        #endregion

        #region Intervals exec

        /// <summary>
        /// 60 × 1000 = 60,000 milliseconds in one minute, so 60 minutes times this gives the
        /// 3,600,000 billing default.
        /// </summary>
        public const int MILLISECONDS_TO_ONE_MINUTE = 60 * 1000;// Miliseconds * 60 * 1000;

        public static readonly decimal IntervaloDeMeioMinutoParaExecucaoDosServicos = (decimal)0.5;

        #endregion
    }
}
