/*
 * Generic data access contract for any model type: fetch by int or long ids, list all, add one or
 * many, update, remove and save. Most members take an optional database name.
 */
namespace ContractOne.Domain
{
    public interface IBaseRepository<TModelo>
    {
        TModelo GetById(int id, string dbName = null);
        TModelo GetById(long id, string dbName = null);
        List<TModelo> GetAll(string dbName = null);
        /// <summary>
        /// The params id overloads take no database name.
        /// </summary>
        List<TModelo> GetByIds(params int[] ids);
        List<TModelo> GetByIds(params long[] ids);
        int Add(TModelo obj, string dbName = null);
        void AddBulk(TModelo[] modelos, string dbName = null);
        void Update(TModelo obj, string dbName = null);
        /// <summary>
        /// The database name comes first here because a params array must be the last parameter.
        /// </summary>
        void Remove(string dbName, params TModelo[] objs);
        TModelo Save(TModelo obj, string dbName = null);
    }
}
