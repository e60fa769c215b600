using System;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// Input for creating a distribution event, manually, from an accounting entry, from a
    /// spreadsheet or by integration.
    /// </summary>
    public interface IDistributionEventParameter
    {
        String Description { get; set; }
        /// <summary>
        /// Tipo de Liberação
        /// </summary>
        int ReleaseTypeId { get; set; }

        /// <summary>
        /// Origem do Registro
        /// </summary>
        DistributionEventOriginEnum Origin { get; set; }

        /// <summary>
        /// Data de Referencia
        /// </summary>
        DateTime ReferenceDate { get; set; }

        /// <summary>
        /// Id do contrato
        /// </summary>
        int ContractId { get; set; }

        /// <summary>
        /// Id do lançamento contabil
        /// </summary>
        int TransId { get; set; }

        /// <summary>
        /// Id da linha do lançamento contabil
        /// </summary>
        int LineId { get; set; }

        /// <summary>
        /// Business partner names shown with the event.
        /// </summary>
        String ShortName { get; set; }
        String LongName { get; set; }


        /// <summary>
        /// Valor do evento
        /// </summary>
        decimal EventValue { get; set; }

        /// <summary>
        /// Undertaking is given by id and by code; sources that only know the code can use that
        /// one.
        /// </summary>
        int UndertakingId { get; set; }

        string UndertakingCode { get; set; }

        /// <summary>
        /// N° de parcelas
        /// </summary>
        int Installments { get; set; }

        /// <summary>
        /// Only meaningful when the origin is a spreadsheet.
        /// </summary>
        string SpreadsheetFilePath { get; set; }

        String UserName { get; set; }

        String LineObservation { get; set; }

        String ContractNumber { get; set; }

        /// <summary>
        /// Carries any failure text back to the caller for this parameter rather than throwing.
        /// </summary>
        String ProcessError { get; set; }
    }
}
