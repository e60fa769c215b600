using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Persistence for measurement discounts. Add returns nothing, so a new record's id is not
    /// handed back through this interface.
    /// </summary>
    public interface IMeasurementDiscountRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementDiscount"></param>
        public void Add(MeasurementDiscount measurementDiscount);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementDiscount"></param>
        public void Update(MeasurementDiscount measurementDiscount);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementDiscount"></param>
        public void Remove(MeasurementDiscount measurementDiscount);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementDiscount pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementDiscount GetByKey(int id);

        /// <summary>
        /// Two lookups by measurement id share this signature. Check which one a caller uses before
        /// changing either.
        /// </summary>
        public List<MeasurementDiscount> GetByMeasurementId(int measurementId);
        public List<MeasurementDiscount> GetDiscountByMeasurementId(int measurementId);

        #endregion

        #endregion

    }
}
