/*
 * Stores and queries measurement down payments. The CRUD and lookup methods forward to the base
 * repository with null as the extra argument, while GetMeasurementDownPaymentByDocEntry runs
 * hand-written SQL that joins each down payment to its measurement. DefineMappingScheme names the
 * table and sets Id as identity and primary key for the LINQ-based calls.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using System.Data.Odbc;
using MeasurementDownPayment = ContractOne.Domain.Measurements.MeasurementDownPayments.MeasurementDownPayment;


namespace ContractOne.Infra.Measurements
{
    public class MeasurementDownPaymentRepository : BaseRepository<MeasurementDownPayment>, IMeasurementDownPaymentRepository
    {
        #region CONSTRUTORES
        public MeasurementDownPaymentRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        #region MÉTODOS EXECUÇÃO
        /// <summary>
        /// Unlike the other Add wrappers in these repositories, this one passes on the int that the
        /// base Add returns.
        /// </summary>
        public int Add(MeasurementDownPayment measurementDownPayment)
        {
            return Add(measurementDownPayment, null);
        }
        public MeasurementDownPayment GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id, null);
        }
        public List<MeasurementDownPayment> GetByMeasurementId(int measurementId)
        {
            // The down payment's link to its measurement is the MeasurId column, not MeasurementId
            // as on lines, taxes and documents.
            return GetListBy(x => x.MeasurId == measurementId, null);
        }
        public void Remove(MeasurementDownPayment measurementDownPayment)
        {
            Remove(null, measurementDownPayment);
        }
        public void Update(MeasurementDownPayment measurementDownPayment)
        {
            Update(measurementDownPayment, null);
        }

        public List<MeasurementDownPayment> GetMeasurementDownPaymentByDocEntry(int docEntry)
        {
            // The join adds StatusId from the measurement row, so each result carries its parent
            // measurement's status; the finished text goes through ToSQLAnsi before it runs.
            string queryString = (@$" SELECT 
										  [T0].[Id]  
										, [T0].[ContractId]  
										, [T0].[DocEntry]  
										, [T0].[PaidSum]  
										, [T0].[Balance]  
										, [T0].[DocTotal]  
										, [T0].[MeasurId]  
										, [T0].[SequenceNumberMeasur]  
										, [T1].[StatusId]  
										FROM [IV_C1_MeasurementDownPayment] T0  INNER JOIN [IV_C1_Measurement] T1 ON [T0].[MeasurId] =[T1].[Id] 
									WHERE ( [T0].[DocEntry] = {docEntry} )").ToSQLAnsi();


            // Query<T> maps result columns onto properties by name, so each selected column must
            // match a property name on MeasurementDownPayment.
            return Get<List<MeasurementDownPayment>>(db => db.Query<MeasurementDownPayment>(queryString).ToList());
        }
        #endregion

        #region MAPEAMENTO
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name comes from AddonHelper.AddonPrefix applied to the entity's type name.
            string table = AddonHelper.AddonPrefix(nameof(MeasurementDownPayment)); //Tabela do SQL

            fluentMappingBuilder.Entity<MeasurementDownPayment>()
                .HasIdentity(x => x.Id)
                .HasPrimaryKey(x => x.Id)
                .HasTableName(table)

                ;
        }
        #endregion
    }
}
