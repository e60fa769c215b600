/*
 * Provides a generic base for linq2db repositories over one model type, where every operation runs
 * inside a transaction from ITransactionControl against a named database. Execute starts the
 * transaction and gets the connection. It then fetches the fluent mapping builder cached for that
 * database, lets the subclass define its mapping through DefineStructure, builds it, runs the
 * callback and completes the transaction. ExecuteWithTable and ExecuteWithDatabaseAndTable also
 * set a 120-second command timeout and hand over the TModel table. The read, insert, update and
 * delete helpers build on these three methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using ContractOne.Common.Extentions;
using ContractOne.Domain.Integrity;


namespace ContractOne.Infra.Linq2Db.Databases
{
	public abstract class BaseRepository<TModel> where TModel : class
	{
		private readonly ITransactionControl _transactionControl;
		private readonly IMappingCache _mappingCache;
        /// <summary>
        /// Value in seconds that the table helpers assign to CommandTimeout, replacing the
        /// connection's current setting.
        /// </summary>
        private const int MinimumQueryTimeout = 120;

        protected BaseRepository(ITransactionControl transactionControl, IMappingCache mappingCache)
		{
			_transactionControl = transactionControl;
			_mappingCache = mappingCache ?? throw new ArgumentNullException(nameof(mappingCache));
        }

		/// <summary>
		/// The lambda is only the cache's way to create an entry, wrapping this connection's
		/// MappingSchema; a builder already cached under the same database name is returned as it
		/// is.
		/// </summary>
		public FluentMappingBuilder CreateMappingFromFluentMappingBuilder(string database, DataConnection dataConnection)
		{
			return _mappingCache.GetOrCreate(
				database,
				_ =>
				{
					var mapping = new FluentMappingBuilder(dataConnection.MappingSchema);
					return mapping;
				});
		}

		/// <summary>
		/// Subclasses register TModel's table and column mapping here; Execute calls it, then
		/// Build, before every callback.
		/// </summary>
		protected abstract void DefineStructure(FluentMappingBuilder fluentMappingBuilder);

	protected TReturn Execute<TReturn>(string bancoDeDados, Func<DataConnection, TReturn> insideBanco)
		{
			using (var trans = _transactionControl.StartTrans())
			{
				var banco = trans.DataConnection<DataConnection>(bancoDeDados);


				var mapping = CreateMappingFromFluentMappingBuilder(bancoDeDados, banco);
				// Cached object readers are cleared before the mapping is redefined, so rows are
				// read with the rebuilt mapping.
				DataConnection.ClearObjectReaderCache();
				DefineStructure(mapping);
				mapping.Build();


				var db = trans.DataConnection<DataConnection>(bancoDeDados);

				// Complete is reached only when the callback returns without throwing.
				var retorno = insideBanco(banco);
				trans.Complete();
				return retorno;
			}
		}

	protected TReturn ExecuteWithTable<TReturn>(string bancoDeDados, Func<ITable<TModel>, TReturn> insideBanco)
		{
			return Execute(bancoDeDados, banco =>
			{
				banco.CommandTimeout = MinimumQueryTimeout;
				var tabela = GetTable(banco);
				return insideBanco(tabela);
			});
		}

		protected TReturn ExecuteWithDatabaseAndTable<TReturn>(string bancoDeDados, Func<DataConnection, ITable<TModel>, TReturn> insideBanco)
		{
			return Execute(bancoDeDados, banco =>
			{
				banco.CommandTimeout = MinimumQueryTimeout;
				var tabela = GetTable(banco);
				return insideBanco(banco, tabela);
			});
		}

		protected ITable<TModel> GetTable(DataConnection db, string dbName = null)
		{
			return GetTable<TModel>(db, dbName);
		}

	protected ITable<T> GetTable<T>(DataConnection db, string dbName = null) where T : class
		{
			// Without a name the table resolves in the connection's own database; with one, HANA
			// treats it as a schema and SQL Server as a database, with a nolock hint.
			if (string.IsNullOrWhiteSpace(dbName))
			{
				return IsHana(db)
						? db.GetTable<T>()
						: db.GetTable<T>().With("nolock");
			}
			return IsHana(db)
					? db.GetTable<T>().SchemaName(dbName) //HANA
					: db.GetTable<T>().DatabaseName(dbName).With("nolock"); //SQLSERVER
		}

	public bool IsHana(DataConnection db)
		{
			// Matches provider names such as "SapHana.Native", which DataConnectionFactory picks
			// for HANA connections.
			return db.DataProvider.Name.Contains("SapHana");
		}

		public List<TModel> GetAll(string bancoDeDados)
		{
			return GetBy(bancoDeDados);
		}

		protected List<TModel> GetBy(string bancoDeDados, System.Linq.Expressions.Expression<Func<TModel, bool>> predicate = null)
		{
			return ExecuteWithTable<List<TModel>>(bancoDeDados, tabela =>
			{
				// A null predicate returns every row, which is how GetAll reads the whole table.
				return (predicate != null ? tabela.Where(predicate) : tabela).ToList();
			});
		}

	protected TModel GetSimpleBy(string bancoDeDados, System.Linq.Expressions.Expression<Func<TModel, bool>> predicate = null)
		{
			return ExecuteWithTable<TModel>(bancoDeDados, tabela =>
			{
				return (predicate != null ? tabela.Where(predicate) : tabela).FirstOrDefault();
			});
		}

		public void Add(string bancoDeDados, params TModel[] modelos)
		{
			Execute<TModel>(bancoDeDados, db =>
			{
				foreach (var modelo in modelos)
				{
					// Buscar a coluna identity
					var columnIdentity = db.MappingSchema.GetEntityDescriptor(typeof(TModel)).Columns.FirstOrDefault(c => c.IsIdentity);

					if (columnIdentity != null)
					{
						var tipo = modelo.GetType();
						// Buscar a propriedade da classe que corresponde à identity
						var propertyInfo = tipo.GetProperties().FirstOrDefault(x => x.Name == columnIdentity.MemberName)!;

						if (propertyInfo == null)
						{
                            throw new Exception("Não foi encontrado o ID mapeado da classe [" + tipo.Name + "]");
                        }

						// Inserir e capturar o valor gerado para a identity
						var idGerado = db.InsertWithIdentity(modelo).To<int>();

						// Atualizar o valor das identities
						propertyInfo?.SetValue(modelo, idGerado);
					}
					else
					{
						db.Insert(modelo);
					}
				}

				return default;
			});
		}

		public void AddBook(string bancoDeDados, params TModel[] modelos)
		{
			Execute<TModel>(bancoDeDados, db =>
			{
				// All models go in one bulk copy, with no identity values written back.
				db.BulkCopy(modelos);
				return default;
			});
		}

		public object AddWithIdentity(string bancoDeDados, TModel modelo)
		{
			// Returns the generated identity as the provider reports it, untyped.
			return Execute(bancoDeDados, banco => banco.InsertWithIdentity(modelo));
		}

		public void Update(string bancoDeDados, params TModel[] modelos)
		{
			Execute<TModel>(bancoDeDados, db =>
			{
				foreach (var modelo in modelos)
				{
					db.Update(modelo);
				}
				return default;
			});
		}

		public void Remove(string bancoDeDados, params TModel[] modelos)
		{
			Execute<TModel>(bancoDeDados, db =>
			{
				foreach (var modelo in modelos)
				{
					db.Delete(modelo);
				}
				return default;
			});
		}

	protected void Remove(string bancoDeDados, System.Linq.Expressions.Expression<Func<TModel, bool>> predicate)
		{
			// Deletes the matching rows with one statement and loads no entities.
			ExecuteWithTable(bancoDeDados, table => table.Where(predicate).Delete());
		}
	}
}
