/*
 * Declares two interfaces for calculation types: a repository for storage and a service layered
 * over the same CRUD members. Only the service has TestQuery and ValidQueryRows, which check a
 * calculation type's query and the rows it returns. Only the repository has the contract-line
 * existence check and the server date.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes
{
    public interface ICalculationTypeRepository
    {
        #region METHODS
        List<CalculationType> GetAll();
        void Add(CalculationType calculationType);
        void Update(CalculationType calculationType);
        void Remove(CalculationType calculationType);
        /// <summary>
        /// Takes only a calculation type id, so it can be checked before Remove without loading the
        /// full CalculationType.
        /// </summary>
        bool ExistContractLineWithCalculationQuery(int calcTypeId);
        CalculationTypeQueryResult ExecuteQueryBy(CalculationTypeQueryColumn queryColumn, CalculationType calculationType);
        /// <summary>
        /// Gives the server's date rather than the local clock, so dates agree across clients whose
        /// clocks differ.
        /// </summary>
        DateTime GetServerDate();
        #endregion
    }

    public interface ICalculationTypeService
    {
        #region METHODS
        List<CalculationType> GetAll();
        void Add(CalculationType calculationType);
        void Update(CalculationType calculationType);
        void Remove(CalculationType calculationType);
        void TestQuery(CalculationType calculationType);
        /// <summary>
        /// Takes an already filled DataTable plus a description used for identifying the query, so
        /// it checks rows without running the query itself.
        /// </summary>
        void ValidQueryRows(DataTable table, string queryDescription);
        /// <summary>
        /// The service counterpart of the repository's ExecuteQueryBy, with the same two parameters
        /// and result type.
        /// </summary>
        CalculationTypeQueryResult ExecuteQuery(CalculationTypeQueryColumn queryColumn, CalculationType calculationType);
        #endregion
    }
}
