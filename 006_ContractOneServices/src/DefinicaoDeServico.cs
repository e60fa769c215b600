namespace ContractOne.Services
{
    using System;

    /// <summary>
    /// Describes one hosted Windows service, covering its installed name, its command-line switch,
    /// its display name (which also names its log files) and the class that runs it.
    /// </summary>
    public class DefinicaoDeServico
    {
        public string NomeDoServico { get; set; }

        /// <summary>
        /// Switch passed on the service command line to select this definition. It must be unique
        /// and not contained in another definition's switch.
        /// </summary>
        public string Commando { get; set; }

        public string NomeDeExibicao { get; set; }

        public Type ClasseDoServico { get; set; }

        /// <summary>
        /// Preencher caso queira que o Serviço para quando o servido sql pare.
        /// </summary>
        public string ServicoDependencia { get; set; }

        /// <summary>
        /// Preenche caso queira que o serviço não pare em caso de erro de banco de dados.
        /// </summary>
        public bool NaoPararParaBancoDeDados { get; set; }
    }
}
