using System;

namespace ContractOne.Domain.History
{
    /// <summary>
    /// Common shape of history records. LineId, DateAdd and SourceId are nullable and may be
    /// absent, so readers must handle null. Id is never null.
    /// </summary>
    public interface IHistoric
    {
        #region atributos     

        /// <summary>
        /// Busca o identificador único da tabela
        /// </summary>        
        int Id { get; set; }

        /// <summary>
        /// Busca o linha em relação a origem que originou o histórico
        /// </summary>        
        int? LineId { get; set; }

        /// <summary>
        /// Busca o texto do histórico  
        /// </summary>        
        string Hist { get; set; }

        /// <summary>
        /// Busca a data de adição do histórico
        /// </summary>        
        DateTime? DateAdd { get; set; }

        /// <summary>
        /// Busca o usuário
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Busca a máquina
        /// </summary>
        string MachineName { get; set; }

        /// <summary>
        /// Busca o identificador da origem
        /// </summary>
        int? SourceId { get; set; }

        #endregion
    }
}
