/*
 * Gathers company and user data from an SAP database, either SQL Server or HANA, and packages it
 * as a system-data request. SalvarDadosDoSistemaNoServidor builds a header from DadosDoAmbiente
 * and then adds detail rows: the headquarters, the branches, a user count and TaxOne entities. It
 * then adds any fiscal IDs from the optional extraction service and passes the request to
 * SystemDatasRepository. Every query is written in bracketed SQL Server syntax, and ReplaceForHana
 * rewrites it when the connection is HANA. The user lookups share the same query template and
 * mapping, and Dispose releases the repository the constructor created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using LicenseControlLib.ApiRequests.Models;
using LicenseControlLib.ApiRequests.Repositories;
using LicenseControlLib.DataExtraction;
using LicenseControlLib.Models;
using LicenseControlLib.Repositorio;

namespace LicenseControlLib.ApiRequests.Services
{
    public class DadosDoSistemaService : IDisposable
    {

        /// <summary>
        /// These constants are written to TipoDeDado to tag each detail row by its source. CNPJ
        /// also serves as the reader column name, and it tags the rows that come from the
        /// extraction service.
        /// </summary>
        private const string OADM = "OADM";
        private const string OBPL = "OBPL";
        private const string OUSR = "OUSR";
        private const string CONTAGEM_DE_USUARIOS = "ContagemDeUsuarios";
        private const string ENTIDADE = "Entidade";
        private const string CNPJ = "CNPJ";
        /// <summary>
        /// Name of a separate database that holds the Entidade table. Its existence and that
        /// table's existence are checked before ObterDadosDasEntidades queries it.
        /// </summary>
        private const string BASE_DO_TAXONE = "SBO_TaxOne";
        /// <summary>
        /// The placeholders are filled with string.Replace rather than string.Format, and both
        /// receive the current database name. The template ends without whitespace or a WHERE
        /// clause, so each caller appends its own filter.
        /// </summary>
        private const string QUERY_USUARIO = @"SELECT 
                            A.[USER_CODE] as ""CODIGODOUSUARIO"",
                            A.[U_NAME] as ""NOMEDOUSUARIO"",
                            A.[SUPERUSER] as ""SUPERUSUARIO"",
                            B.[Name] as ""DEPARTAMENTO""
                        FROM [{0}].[DBO].[OUSR] AS A
                        left join [{1}].[DBO].[OUDP] as B on B.[Code] = A.[Department]";

        /// <summary>
        /// User codes left out of both the user listing and the user count. They are quoted and
        /// joined into a NOT IN list such as 'B1i', 'Workflow', 'Support', 'AlertSvc'.
        /// </summary>
        private static readonly string[] USUARIOS_IGNORADOS = { "B1i", "Workflow", "Support", "AlertSvc" };
        private readonly DbConnectionString _dbConnectionString;
        private readonly SystemDatasRepository _systemDatasRepository;

        /// <summary>
        /// When this stays null, ObterCnpjsPeloServicoDeExtracao returns null and the extraction
        /// step adds nothing. It must be assigned before SalvarDadosDoSistemaNoServidor for fiscal
        /// IDs to be included.
        /// </summary>
        public IDataExtractionService dataExtractionService;

        /// <summary>
        /// Reads the aliased columns of QUERY_USUARIO. The `as string` cast turns DBNull or any
        /// non-string value into null instead of throwing.
        /// </summary>
        private UsuarioDoSap DataReaderToUsuarioDoSap(IDataReader reader)
        {
            return new UsuarioDoSap()
            {
                CodigoDoUsuario = reader["CODIGODOUSUARIO"] as string,
                NomeDoUsuario = reader["NOMEDOUSUARIO"] as string,
                SuperUsuario = reader["SUPERUSUARIO"] as string,
                Departamento = reader["DEPARTAMENTO"] as string,
            };
        }

        /// <summary>
        /// The repository is created here rather than injected, which is why this class implements
        /// IDisposable.
        /// </summary>
        public DadosDoSistemaService(DbConnectionString dbConnectionString)
        {
            _dbConnectionString = dbConnectionString;
            _systemDatasRepository = new SystemDatasRepository();
        }

        /// <summary>
        /// CNPJ, UF and MUNICIPIO are returned by all three detail queries. The name columns differ
        /// per query, so each one is read only if present: COMPANYNAME for the headquarters,
        /// BRANCHNAME for branches, and RAZAOSOCIAL and NOMEFANTASIA for entities.
        /// </summary>
        private DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema DataReaderToDetalhesDosDados(IDataReader reader)
        {
            var detalhe = new DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema()
            {
                Cnpj = reader[CNPJ] as string,
                Estado = reader["UF"] as string,
                Municipio = reader["MUNICIPIO"] as string
            };

            if (reader.HasColumn("COMPANYNAME"))
            {
                detalhe.CompanyName = reader["COMPANYNAME"] as string;
            }

            if (reader.HasColumn("BRANCHNAME"))
            {
                detalhe.BranchName = reader["BRANCHNAME"] as string;
            }

            if (reader.HasColumn("RAZAOSOCIAL"))
            {
                detalhe.RazaoSocial = reader["RAZAOSOCIAL"] as string;
            }

            if (reader.HasColumn("NOMEFANTASIA"))
            {
                detalhe.NomeFantasia = reader["NOMEFANTASIA"] as string;
            }

            return detalhe;
        }


        /// <summary>
        /// Drops every .[DBO] segment and then turns every square bracket into a double quote. For
        /// example, [X].[DBO].[OUSR] becomes "X"."OUSR". Brackets inside string literals would be
        /// converted too.
        /// </summary>
        private string ReplaceForHana(string sql)
        {
            var ajustado = Regex.Replace(sql, @"\.\[DBO\]", "");
            return Regex.Replace(ajustado, @"\[|\]", "\"");
        }

        /// <summary>
        /// Marking happens before AddRange, so only rows already gathered by ObtencaoDeDadosPadrao
        /// are flagged, and the appended extraction rows are not. A CNPJ found both in the database
        /// and by extraction therefore appears twice.
        /// </summary>
        private void ObtencaoDeDadosPelaExtracao(RequisicaoDeCriacaoDeDadosDoSistema requisicaoDeCriacaoDeDadosDoSistema)
        {
            var cnpjs = ObterCnpjsPeloServicoDeExtracao();
            if (cnpjs != null)
            {
                MarcarUtilizacaoDeCnpjPorAddon(requisicaoDeCriacaoDeDadosDoSistema, cnpjs);
                requisicaoDeCriacaoDeDadosDoSistema.Detalhes.AddRange(cnpjs);
            }
        }

        /// <summary>
        /// All three lookups run before anything is added, and entities are fetched afterwards.
        /// ObterContagemDeUsuarios never returns null, so a count row is always appended here.
        /// </summary>
        private void ObtencaoDeDadosPadrao(RequisicaoDeCriacaoDeDadosDoSistema requisicaoDeCriacaoDeDadosDoSistema)
        {
            var dadosDaMatriz = ObterDadosDaMatriz();
            var dadosDasFiliais = ObterDadosDasFiliais();
            var contagemDeUsuarios = ObterContagemDeUsuarios();

            if (dadosDaMatriz != null)
            {
                requisicaoDeCriacaoDeDadosDoSistema.Detalhes.Add(dadosDaMatriz);
            }

            if (dadosDasFiliais.Any())
            {
                requisicaoDeCriacaoDeDadosDoSistema.Detalhes.AddRange(dadosDasFiliais);
            }

            if (contagemDeUsuarios != null)
            {
                requisicaoDeCriacaoDeDadosDoSistema.Detalhes.Add(contagemDeUsuarios);
            }

            var dadosDasEntidades = ObterDadosDasEntidades();
            if (dadosDasEntidades.Any())
            {
                requisicaoDeCriacaoDeDadosDoSistema.Detalhes.AddRange(dadosDasEntidades);
            }
        }


        /// <summary>
        /// somenteCnpjs is a deferred LINQ query, so it is re-enumerated for every row checked.
        /// Rows without a CNPJ, such as the user count, match only if the extraction service
        /// returned a null ID.
        /// </summary>
        private void MarcarUtilizacaoDeCnpjPorAddon(RequisicaoDeCriacaoDeDadosDoSistema dados, List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> cnpjs)
        {
            var somenteCnpjs = cnpjs.Select(x => x.Cnpj);

            dados.Detalhes.ForEach(x =>
            {
                if (somenteCnpjs.Contains(x.Cnpj))
                {
                    x.UsadoPeloAddon = true;
                }
            });
        }

        /// <summary>
        /// Returns null when no service is set and an empty list when the service yields no IDs.
        /// Each ID becomes a detail row with only TipoDeDado and Cnpj filled.
        /// </summary>
        public List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> ObterCnpjsPeloServicoDeExtracao()
        {
            if (dataExtractionService != null)
            {
                var taxCodes = dataExtractionService.GetFiscalIds();
                return taxCodes.Select(taxCode =>
                {
                    return new DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema()
                    {
                        TipoDeDado = CNPJ,
                        Cnpj = taxCode
                    };
                }).ToList();
            }
            return null;
        }

        /// <summary>
        /// The database and table names are concatenated straight into the query. SQL Server
        /// returns COUNT(*) as int, hence ExecuteScalar&lt;int&gt;.
        /// </summary>
        private bool TableExistSql(string dbName, string tablename)
        {
            var query = "SELECT COUNT(*) FROM [" + dbName + "].[SYS].[TABLES] WHERE NAME = N'" + tablename + "'";
            return SqlDialectSingleton.Instance.ExecuteScalar<int>(query, _dbConnectionString, null) > 0;
        }

        /// <summary>
        /// On HANA the database name is matched as a schema name in SYS.TABLES. COUNT(*) comes back
        /// as a 64-bit value, so it is read as long.
        /// </summary>
        private bool TableExistHana(string dbName, string tablename)
        {
            var query = "SELECT COUNT(*) FROM \"SYS\".\"TABLES\" WHERE \"TABLE_NAME\" = N'" + tablename + "' AND \"SCHEMA_NAME\" = N'" + dbName + "'";
            return SqlDialectSingleton.Instance.ExecuteScalar<long>(query, _dbConnectionString, null) > 0;
        }

        /// <summary>
        /// The steps run in order: header, database rows, then extraction rows, because the
        /// extraction step marks rows the earlier step added. The repository is called only if at
        /// least one detail row exists.
        /// </summary>
        public void SalvarDadosDoSistemaNoServidor(DadosDoAmbiente dadosDoAmbiente)
        {
            var dados = ObterCabecalhoDosDadosDoSistema(dadosDoAmbiente);

            ObtencaoDeDadosPadrao(dados);

            ObtencaoDeDadosPelaExtracao(dados);

            if (dados.Detalhes.Any())
            {
                _systemDatasRepository.CriarDadosDoSistema(dados);
            }
        }

        /// <summary>
        /// Detalhes starts as an empty list so that the later steps can Add and AddRange without
        /// null checks.
        /// </summary>
        private RequisicaoDeCriacaoDeDadosDoSistema ObterCabecalhoDosDadosDoSistema(DadosDoAmbiente dadosDoAmbiente)
        {
            return new RequisicaoDeCriacaoDeDadosDoSistema()
            {
                Produto = dadosDoAmbiente.ProductName,
                HardwareKey = dadosDoAmbiente.HardwareKey,
                VersaoDoAddon = dadosDoAmbiente.AddOnVersion,
                VersaoDoBanco = dadosDoAmbiente.DataBaseVersion,
                VersaoDoSap = dadosDoAmbiente.SapVersion,
                Banco = dadosDoAmbiente.DataBase,
                InstallId = dadosDoAmbiente.InstallNumber,
                SystemId = dadosDoAmbiente.SystemNumber,
                Usuario = dadosDoAmbiente.LoggedUser,
                Detalhes = new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>()
            };
        }

        /// <summary>
        /// Matches USER_CODE case-insensitively and doubles single quotes in userName to escape
        /// them. A null userName becomes an empty literal. If several rows match, the first is
        /// returned, and if none match an exception is thrown.
        /// </summary>
        public UsuarioDoSap ObterUsuarioDoSapPor(string userName)
        {
            var dbConnectionString = _dbConnectionString;
            var query = QUERY_USUARIO
                .Replace("{0}", dbConnectionString.DBName)
                .Replace("{1}", dbConnectionString.DBName);

            // The leading space separates the WHERE clause from the join that ends QUERY_USUARIO.
            query += " WHERE UPPER(A.[USER_CODE]) = UPPER('" + userName?.Replace("'", "''") + "') ";

            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
            }

            var lista = SqlDialectSingleton.Instance.Get(query, dbConnectionString, (reader) =>
            {
                return DataReaderToUsuarioDoSap(reader);
            });

            var usuarioDoSap = lista.FirstOrDefault();
            if (usuarioDoSap == null)
            {
                throw new Exception($"Não encontrado usuário do SAP com o código [{userName}].");
            }

            return usuarioDoSap;
        }

        /// <summary>
        /// Lists users except the ignored codes and those in GROUPS 99. The result is copied into a
        /// new list before being returned.
        /// </summary>
        public List<UsuarioDoSap> ObterUsuariosDoSap()
        {
            var listaFinal = new List<UsuarioDoSap>();
            var dbConnectionString = _dbConnectionString;

            var usuariosDoSo = string.Join(", ", USUARIOS_IGNORADOS.Select(x => "'" + x + "'"));
            var query = QUERY_USUARIO
                .Replace("{0}", dbConnectionString.DBName)
                .Replace("{1}", dbConnectionString.DBName);

            // The GROUPS filter here is absent from ObterContagemDeUsuarios, so the count can
            // exceed the length of this list.
            query += $"WHERE A.[USER_CODE] NOT IN({usuariosDoSo}) AND A.[GROUPS] != 99; ";

            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
            }

            var lista = SqlDialectSingleton.Instance.Get(query, dbConnectionString, (reader) =>
            {
                return DataReaderToUsuarioDoSap(reader);
            });

            listaFinal.AddRange(lista);

            return listaFinal;
        }

        /// <summary>
        /// TOP 1 limits the result to one row, so the method returns that row or null. The inner
        /// joins drop the company entirely when ADM1 or OCNT has no matching code, and the method
        /// then returns null.
        /// </summary>
        public DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema ObterDadosDaMatriz()
        {
            var listaFinal = new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>();
            var dbConnectionString = _dbConnectionString;

            // Pegando somente os dados da matriz
            string query = $@"SELECT TOP 1 
	                    [OADM].[TaxIdNum] as ""CNPJ"", 
	                    [OCNT].[Name] as ""MUNICIPIO"", 
	                    [ADM1].[State] as ""UF"", 
	                    [OADM].[CompnyName] as ""COMPANYNAME""
                        FROM [{dbConnectionString.DBName}].[DBO].[OADM]
	                        INNER JOIN [{dbConnectionString.DBName}].[DBO].[ADM1] ON [ADM1].[Code] = [OADM].[Code] 
	                        INNER JOIN [{dbConnectionString.DBName}].[DBO].[OCNT] ON [OCNT].[Code] = [ADM1].[County];";

            // Apart from ReplaceForHana, both branches run the same call, since
            // _dbConnectionString and dbConnectionString are the same reference.
            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, _dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }
            else
            {
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }

            listaFinal.ForEach(x =>
            {
                x.TipoDeDado = OADM;
            });

            return listaFinal.FirstOrDefault();
        }

        /// <summary>
        /// Returns one row per branch whose County matches an OCNT code. Branches without such a
        /// match are dropped by the inner join, and an empty list is returned when none remain.
        /// </summary>
        public List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> ObterDadosDasFiliais()
        {
            var listaFinal = new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>();
            var dbConnectionString = _dbConnectionString;

            string query = $@"SELECT  
	                        [OBPL].[TaxIdNum] as ""CNPJ"", 
	                        [OCNT].[Name] as ""MUNICIPIO"",
	                        [OBPL].[State] as ""UF"", 
	                        [OBPL].[BPLName] as ""BRANCHNAME""
	                        FROM [{dbConnectionString.DBName}].[DBO].[OBPL]
		                        INNER JOIN [{dbConnectionString.DBName}].[DBO].[OCNT] ON [OCNT].[Code] = [OBPL].[County];";


            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, _dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }
            else
            {
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }

            listaFinal.ForEach(x =>
            {
                x.TipoDeDado = OBPL;
            });

            return listaFinal;
        }

        /// <summary>
        /// Returns an empty list when the TaxOne data is missing. On HANA only the table is
        /// checked, inside the SBO_TaxOne schema. On SQL Server the database is checked first in
        /// master, because querying tables of a missing database would fail.
        /// </summary>
        public List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema> ObterDadosDasEntidades()
        {
            var listaFinal = new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>();
            var dbConnectionString = _dbConnectionString;

            if (dbConnectionString.IsHana() && !TableExistHana(BASE_DO_TAXONE, ENTIDADE))
            {
                return new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>();
            }
            else if (!dbConnectionString.IsHana())
            {
                if (!DBExistSql(BASE_DO_TAXONE) || !TableExistSql(BASE_DO_TAXONE, ENTIDADE))
                {
                    return new List<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>();
                }
            }

            // CNPJ and UF are left unaliased, so the reader finds them under their own column
            // names. Municipio is cast to NVARCHAR to compare with OCNT.Code. Only entities with a
            // non-empty CNPJ whose CompanyDb equals the current database are returned.
            string query = $@"SELECT  
	                        [Entidade].[CNPJ],
	                        [Entidade].[RazaoSocial] as ""RAZAOSOCIAL"",
	                        [Entidade].[NomeFantasia] as ""NOMEFANTASIA"",
	                        [Entidade].[UF],
	                        [OCNT].[Name] as ""MUNICIPIO""
	                        FROM [{BASE_DO_TAXONE}].[DBO].[Entidade]
		                        INNER JOIN [{dbConnectionString.DBName}].[DBO].[OCNT] ON [OCNT].[Code] = CAST([Entidade].[Municipio] AS NVARCHAR)
		                        WHERE 
			                        [Entidade].[CNPJ] IS NOT NULL AND 
			                        [Entidade].[CNPJ] != '' AND
			                        [Entidade].[CompanyDb] = N'{dbConnectionString.DBName}';";


            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, _dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }
            else
            {
                listaFinal.AddRange(SqlDialectSingleton.Instance.Get<DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema>(query, dbConnectionString, (reader) =>
                {
                    return DataReaderToDetalhesDosDados(reader);
                }));
            }

            listaFinal.ForEach(x =>
            {
                x.TipoDeDado = ENTIDADE;
            });

            return listaFinal;
        }

        /// <summary>
        /// Counts OUSR rows whose code is not in USUARIOS_IGNORADOS and always returns a detail
        /// row, even when the count is 0. On HANA the long result goes through ToString and
        /// int.Parse, so a value above int.MaxValue would throw.
        /// </summary>
        public DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema ObterContagemDeUsuarios()
        {
            var dbConnectionString = _dbConnectionString;

            var usuariosDoSap = string.Join(", ", USUARIOS_IGNORADOS.Select(x => "'" + x + "'"));
            var query = $"SELECT COUNT(*) as CONTAGEM FROM [{dbConnectionString.DBName}].[DBO].[OUSR] WHERE [OUSR].[USER_CODE] NOT IN ({usuariosDoSap});";

            var retorno = 0;
            if (dbConnectionString.IsHana())
            {
                query = ReplaceForHana(query);
                retorno = int.Parse(SqlDialectSingleton.Instance.ExecuteScalar<long>(query, dbConnectionString, null).ToString());
            }
            else
            {
                retorno = SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null);
            }

            return new DetalhesDaRequisicaoDeCriacaoDeDadosDoSistema
            {
                TipoDeDado = CONTAGEM_DE_USUARIOS,
                ContagemDeUsuarios = retorno
            };
        }

        /// <summary>
        /// Looks the name up in master's sys.databases, so this check applies only to SQL Server
        /// connections.
        /// </summary>
        private bool DBExistSql(string name)
        {
            var dbConnectionString = _dbConnectionString;
            var query = "SELECT COUNT(*) FROM [MASTER].[SYS].[DATABASES] WHERE NAME = N'" + name + "'";
            return SqlDialectSingleton.Instance.ExecuteScalar<int>(query, dbConnectionString, null) > 0;
        }

        /// <summary>
        /// Releases only the repository. The connection string and the extraction service are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            _systemDatasRepository.Dispose();
        }
    }
}
