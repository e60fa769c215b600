/*
 * Generic data access for one mapped model type. Every read and write goes through Get, which does
 * four things in order: it takes a per-model lock, joins the connection control's unit of work for
 * dbName, hands the caller's delegate a ContextoDoBanco, and completes the unit of work. Execute,
 * ExecuteWithTable and GetWithTable adapt Get for actions and for table-level work. The GetTable
 * overloads shape the table by database kind: a nolock hint and a database name outside HANA, a
 * schema name on HANA. Key lookups and identity inserts find the primary-key or identity column in
 * the mapping schema at run time rather than through a typed property.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ContractOne.Infra.BancoDeDados
{
    public abstract class BaseRepository<TModel> : IBaseRepository<TModel>, IDefineMappingScheme where TModel : class
    {
        /// <summary>
        /// Because the field is static in a generic class, there is one lock per closed TModel
        /// type. Calls on every repository of the same model are serialized across instances and
        /// threads, while different models do not block each other. Monitor locks are reentrant, so
        /// a nested Get on the same thread does not deadlock.
        /// </summary>
        private static readonly object Locker = new object();
        protected readonly IConnectionControl connectionControl;
        // the names some repositories use for the same connection control
        protected IConnectionControl ConnectionControl => connectionControl;
        protected IConnectionControl _connectionControl => connectionControl;
        protected IConnectionControl Db => connectionControl;
        /// <summary>
        /// Subclasses describe TModel's mapping on the builder. GetById, GetByIds and Add need a
        /// primary-key or identity column marked in db.MappingSchema.
        /// </summary>
        protected abstract void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder);

        protected BaseRepository(IConnectionControl connectionControl)
        {
            this.connectionControl = connectionControl;
        }

        /// <summary>
        /// Joins (or opens) the unit of work of the connection control; the caller completes it
        /// and disposes it, as with IConnectionControl.StartTrans.
        /// </summary>
        protected IConnectionControl StartTrans(string dbName = null) => connectionControl.StartTrans(dbName);

        /// <summary>
        /// If the delegate throws, Complete is skipped and the unit of work is only disposed.
        /// Queries must be executed inside the delegate (ToList, FirstOrDefault), since the unit of
        /// work is disposed before the caller receives the value.
        /// </summary>
        protected TReturn Get<TReturn>(Func<ContextoDoBanco, TReturn> insideBanco, string dbName = null)
        {
            lock (Locker)
            {
                using (var conn = connectionControl.StartTrans(dbName))
                {
                    var db = conn.DataConnection(dbName);
                    var obj = insideBanco(db);
                    conn.Complete();
                    return obj;
                }
            }
        }

        protected void Execute(Action<ContextoDoBanco> insideBanco, string dbName = null)
        {
            // Reuses Get with a return of default(TModel), which is null and is discarded.
            Get<TModel>(db =>
            {
                insideBanco(db);
                return default;
            }, dbName);
        }

        protected void ExecuteWithTable(Action<ITable<TModel>> insideBanco, string dbName = null)
        {
            Execute(banco =>
            {
                // The same dbName both selects the connection and qualifies the table; a blank
                // name leaves the table unqualified.
                var tabela = GetTable(banco, dbName);
                insideBanco(tabela);
            }, dbName);
        }

        protected TReturn GetWithTable<TReturn>(Func<ITable<TModel>, TReturn> insideBanco, string dbName = null)
        {
            return Get(banco =>
            {
                var tabela = GetTable(banco, dbName);
                return insideBanco(tabela);
            }, dbName);
        }


        /// <summary>
        /// Outside HANA the nolock hint lets reads proceed without waiting on uncommitted writes;
        /// HANA gets the plain table.
        /// </summary>
        protected ITable<TModel> GetTable(ContextoDoBanco db)
        {
            if (!db.IsHana)
            {
                return db.GetTable<TModel>().With("nolock");
            }
            else
            {
                return db.GetTable<TModel>();
            }
        }

        internal ITable<T> GetTable<T>(ContextoDoBanco db) where T : class
        {
            if(!db.IsHana)
            {
                return db.GetTable<T>().With("nolock");
            }
            else
            {
                return db.GetTable<T>();
            }
        }

        protected ITable<T> GetTable<T>(ContextoDoBanco db, string? dbName) where T : class
        {
            // With dbName X, SQL Server reads X's table with the nolock hint, while HANA treats X
            // as a schema name.
            if (string.IsNullOrWhiteSpace(dbName)) return GetTable<T>(db);
            if (!db.IsHana)
            {
                return db.GetTable<T>().DatabaseName(dbName).With("nolock");
            } else
            {
                return db.GetTable<T>().SchemaName(dbName);
            }
        }

        protected ITable<TModel> GetTable(ContextoDoBanco db, string nomeDoBanco) => GetTable<TModel>(db, nomeDoBanco);


        /// <summary>
        /// A null predicate returns all rows, and both branches run ToList inside the unit of work.
        /// </summary>
        protected List<TModel> GetListBy(Expression<Func<TModel, bool>>? predicate = null, string? dbName = null)
        {
            return GetWithTable(tabela =>
                predicate == null
                    ? tabela.ToList()
                    : tabela.Where(predicate).ToList(),
                dbName);
        }

        /// <summary>
        /// Without a predicate this returns whichever row the database yields first, since no
        /// ordering is applied.
        /// </summary>
        protected TModel? GetRecordBy(Expression<Func<TModel, bool>>? predicate = null, string? dbName = null)
        {
            return GetWithTable(tabela =>
                predicate == null
                    ? tabela.FirstOrDefault()
                    : tabela.Where(predicate).FirstOrDefault(),
                dbName);
        }

        /// <summary>
        /// Compares the member mapped as primary key by name through Sql.Property&lt;int&gt;, so
        /// the entity needs no typed Id property. First throws when no column is marked as key, and
        /// with several key columns only the first is used. An empty dbName becomes null for the
        /// connection and also leaves the table unqualified.
        /// </summary>
        public TModel? GetById(int id, string dbName = "")
        {
            return Get(db =>
            {
                var chave = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.First(c => c.IsPrimaryKey).MemberName;
                return GetTable(db, dbName).FirstOrDefault(f => Sql.Property<int>(f, chave) == id);
            }, string.IsNullOrEmpty(dbName) ? null : dbName);
        }
        public TModel? GetById(long id, string dbName = "")
        {
            return Get(db =>
            {
                var chave = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.First(c => c.IsPrimaryKey).MemberName;
                return GetTable(db, dbName).FirstOrDefault(f => Sql.Property<long>(f, chave) == id);
            }, string.IsNullOrEmpty(dbName) ? null : dbName);
        }

        /// <summary>
        /// Queries db.GetTable directly, so the key match via Contains runs with no nolock hint and
        /// no database qualifier, on the connection opened for a null dbName.
        /// </summary>
        public List<TModel> GetByIds(params int[] ids)
        {
            return Get(db =>
            {
                var chave = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.First(c => c.IsPrimaryKey).MemberName;
                return db.GetTable<TModel>().Where(f => ids.Contains(Sql.Property<int>(f, chave))).ToList();
            }, null);
        }
        public List<TModel> GetByIds(params long[] ids)
        {
            return Get(db =>
            {
                var chave = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.First(c => c.IsPrimaryKey).MemberName;
                return db.GetTable<TModel>().Where(f => ids.Contains(Sql.Property<long>(f, chave))).ToList();
            }, null);
        }

        public List<TModel> GetAll(string dbName = null)
        {
            return GetListBy(dbName: dbName);
        }

        /// <summary>
        /// When the mapping marks an identity column, its property is found by member name before
        /// inserting, so a missing property throws before any row is written. For example, with
        /// identity member Id and a generated value of 42, obj.Id is set to 42 and 42 is returned.
        /// Without an identity column the row is inserted as given and 0 is returned.
        /// </summary>
        public int Add(TModel obj, string dbName = null)
        {
            return Get(db =>
            {
                var columnIdentity = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.FirstOrDefault(c => c.IsIdentity);
                if (columnIdentity != null)
                {
                    Type type = obj.GetType();
                    var prop = type.GetProperties().FirstOrDefault(x => x.Name == columnIdentity.MemberName)
                        ?? throw new Exception($"Não foi encontrado o ID mapeado da classe [{type.Name}]");

                    // The identity comes back as an object and To<int> turns it into the int
                    // written to the property.
                    var id = db.InsertWithIdentity(obj).To<int>();
                    prop.SetValue(obj, id);
                    return id;
                }
                else
                {
                    db.Insert(obj);
                    return 0;
                }
            }, dbName);
        }

        public void Update(TModel obj, string dbName = null)
        {
            Execute(db => db.Update(obj), dbName);
        }

        public void AddBulk(TModel[] modelos, string dbName = null)
        {
            Execute(db => db.BulkCopy(modelos), dbName);
        }


        /// <summary>
        /// InsertOrReplace chooses insert or update by the mapped primary key; the same instance is
        /// returned, and no generated identity is read back here.
        /// </summary>
        public TModel Save(TModel obj, string dbName = null)
        {
            return Get(db =>
            {
                db.InsertOrReplace(obj);
                return obj;
            }, dbName);
        }

        /// <summary>
        /// dbName comes first because a params array must be the last parameter. All deletes share
        /// one unit of work, and an empty objs still opens and completes it.
        /// </summary>
        public void Remove(string dbName, params TModel[] objs)
        {
            Execute(db =>
            {
                foreach (var obj in objs)
                {
                    db.Delete(obj);
                }
            }, dbName);
        }
    }
}
