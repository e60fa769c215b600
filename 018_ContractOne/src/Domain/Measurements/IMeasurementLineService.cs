using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Billings.BillingCalculations;
using System;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Service over measurement lines. The Fill and Set methods return void and write straight into
    /// the msrLine passed in, so the caller keeps the same instance. SetReferenceInitialAndFinal
    /// accepts null for either date. GetTotalToNotDeduceFromMsrLines has the same signature as the
    /// repository method of that name.
    /// </summary>
    public interface IMeasurementLineService
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Obtém a entidade MeasurementLine pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementLine Get(int id);

        /// <summary>
        /// Invoca método do repositório para fazer INSERT
        /// </summary>
        /// <param name="measurementLine">Entidade a ser manipulada</param>
        public void Add(MeasurementLine measurementLine);

        /// <summary>
        /// Invoca método do repositório para fazer UPDATE
        /// </summary>
        /// <param name="measurementLine">Entidade a ser manipulada</param>
        public void Update(MeasurementLine measurementLine);

        /// <summary>
        /// Preenche os campos da linha da medição amarrada a linha do contrato recebido na medição amarrada ao contrato recebido
        /// </summary>
        /// <param name="msrLine"></param>
        /// <param name="contractLine"></param>
        public void FillMsrLineByContractLine(MeasurementLine msrLine, ContractLine contractLine);

        /// <summary>
        /// Obtém e preenche o OCR da linha da medição
        /// </summary>
        /// <param name="msrLine"></param>
        /// <param name="contract"></param>
        /// <param name="contractLine"></param>
        public void FillMsrLineOcrCode(MeasurementLine msrLine, Contract contract, ContractLine contractLine);

        /// <summary>
        /// Descontar o desconto percentual na medição
        /// </summary>
        /// <param name="msrLine"></param>
        /// <param name="discPercent"></param>
        public void AddDiscountInMeasurement(MeasurementLine msrLine, decimal discPercent);

        /// <summary>
        /// Preenche campos de gross up na medição
        /// </summary>
        /// <param name="msrLine">Linha da medição a set preenchida</param>
        /// <param name="billCalcProcess">Objeto que contém os valores que serão preenchidos nos campos da linha da medição</param>
        public void SetGrossUpFields(MeasurementLine msrLine, BillingCalculationProcess billCalcProcess);

        /// <summary>
        /// Adiciona as datas de referência inicial e final na linha da medição
        /// </summary>
        /// <param name="msrLine">Objeto a ser preenchido as datas</param>
        /// <param name="referenceDateInitial">Data de referência inicial</param>
        /// <param name="referenceDateFinal">Data de referência final</param>
        public void SetReferenceInitialAndFinal(MeasurementLine msrLine, DateTime? referenceDateInitial, DateTime? referenceDateFinal);

        /// <summary>
        /// Busca a soma do total das linhas de medição
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId);

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Checa se todos os parâmetros da necessário para realizar o reajuste das medições enviadas
        /// </summary>
        /// <param name="measurementLine"></param>
        /// <returns></returns>
        public bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine);

        #endregion

        #endregion

    }
}
