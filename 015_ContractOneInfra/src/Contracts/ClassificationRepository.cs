/*
 * Reads contract classifications and their links to contracts and users through the DBContractOne
 * factory, building each lookup as a TableQuery over table objects made by CreateObject. Lookups
 * by contract join the classification table (T0) to the contract table (T1) where the
 * classification Id equals the contract's ClassificationId, then filter on the contract Id.
 * GetClassificationQueryBy only assembles the query for type, activity and optionally user, and
 * returns it unexecuted so GetClassificationsBy or other callers can run it. Single-row lookups
 * take the first row with FirstOrDefault, and the existence check reads at most one contract.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings.ClassificationsUsers;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;

namespace ContractOne.Infra.Contracts
{
    /// <summary>
    /// Repositorio da classificação de contrato.
    /// </summary>
    public class ClassificationRepository : IClassificationRepository
    {
        /// <summary>
        /// Busca o objeto da classificação pela chave primaria.
        /// </summary>
        public Classification Get(int classificationId) =>
            DI.Factory.DBContractOne.GetByKey<Classification>(classificationId, "Classificação");

        /// <summary>
        /// Busca da classificação pelo ID do contrato.
        /// </summary>
        public Classification GetClassificationByContractId(int contractId)
        {
            // Both table objects are created fresh for each call, and their Collumns supply the
            // column references that the join and filters below point at.
            var classification = DI.Factory.DBContractOne.CreateObject<Classification>();
            var contract = DI.Factory.DBContractOne.CreateObject<Contract>();

            var q = new Obberel.DI.TableQuery(classification, true, "T0");

            var t1 = new Obberel.DI.TableQuery(contract, false, "T1");

            // The join condition compares the classification Id with the contract's
            // ClassificationId column rather than with a constant value.
            var where = new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.Id])
            {
                Value1Column = new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            };

            q.Joins.Add(new Obberel.DI.Join(t1, new Obberel.DI.WhereCollection(where)));

            // Filtering on the contract Id leaves only the classification linked to that contract,
            // provided contract Ids are unique.
            q.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            // FirstOrDefault returns the first classification row, or the type's default when the
            // contract doesn't exist or has no matching classification.
            return classification.FillCollection(q).FirstOrDefault();
        }

        /// <summary>
        /// Busca o Id da classificação pelo ID do contrato.
        /// </summary>
        public AdapterHelper.TableAdapterId GetClassificationIdByContractId(int contractId)
        {
            var adapter = DI.Factory.DBContractOne.CreateObject<AdapterHelper.TableAdapterId>();
            var classification = DI.Factory.DBContractOne.CreateObject<Classification>();
            var contract = DI.Factory.DBContractOne.CreateObject<Contract>();

            var q = new Obberel.DI.TableQuery(classification, false, "T0");

            var t1 = new Obberel.DI.TableQuery(contract, false, "T1");

            // The alias renames the selected Id column to the adapter's Id field name, so
            // FillCollection<TableAdapterId> can map the single selected column onto it.
            classification.Collumns[Classification.FieldsName.Id].Alias = AdapterHelper.TableAdapterId.FieldsName.Id;

            q.Fields.Add(classification.Collumns[Classification.FieldsName.Id]);

            var where = new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.Id])
            {
                Value1Column = new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId])
            };

            q.Joins.Add(new Obberel.DI.Join(t1, new Obberel.DI.WhereCollection(where)));

            q.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.Id], contractId));

            // The result carries only the classification Id. An unknown contractId yields the
            // default instead.
            return classification.FillCollection<AdapterHelper.TableAdapterId>(q).FirstOrDefault();
        }

        /// <summary>
        /// Retorna a query de busca da tabela ap0001 por usuário e tipo de contrato.
        /// </summary>
        /// <param name="contractType">Tipo do contrato.</param> 
        /// <param name="userCode">Código do usuário.</param> 
        /// <param name="restrictContractByClassification">Flag para restringir a busca em API só para classificações com contratos</param> 
        public Obberel.DI.TableQuery GetClassificationQueryBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification)
        {
            var classification = DI.Factory.DBContractOne.CreateObject<Classification>();

            var q = new Obberel.DI.TableQuery(classification, true, "T0");

            // Only with the flag set does the query join ClassificationUser and filter on
            // userCode. With false, userCode is ignored and every classification that passes the
            // type and activity filters is returned.
            if (restrictContractByClassification)
            {
                var clsUser = DI.Factory.DBContractOne.CreateObject<ClassificationUser>();

                var t1 = new Obberel.DI.TableQuery(clsUser, false, "T1");

                var where = new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.Id])
                {
                    Value1Column = new Obberel.DI.QueryParam(clsUser.Collumns[ClassificationUser.FieldsName.ClassificationId])
                };

                q.Joins.Add(new Obberel.DI.Join(t1, new Obberel.DI.WhereCollection(where)));

                q.Where.Add(new Obberel.DI.QueryParam(clsUser.Collumns[ClassificationUser.FieldsName.UserCode], userCode));
            }

            // The Provider type selects only Buy classifications. Any other contract
            // type selects every classification except Buy.
            q.Where.Add(ContractTypeEnum.Provider.Equals(contractType) ? new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.TypeId], ClassificationTypeEnum.Buy) : new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.TypeId], Obberel.DI.eCondition.Different, ClassificationTypeEnum.Buy));

            // The two NotActive tests are grouped in one WhereCollection so the Or relationship
            // links them to each other. A row counts as active when NotActive is false or null,
            // and only rows with NotActive true are dropped.
            q.Wheres.Add(new Obberel.DI.WhereCollection
            {
                new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.NotActive], Obberel.DI.eCondition.Different, true),
                new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.NotActive], Obberel.DI.eCondition.IsNull) { Relationship = Obberel.DI.eRelationship.Or}
            });

            // The query is returned without running it, so callers can execute it (as
            // GetClassificationsBy does) or add further conditions.
            return q;
        }

        /// <summary>
        /// Retorna a query de busca da tabela ap0001 por classificationId.
        /// </summary> 
        public Obberel.DI.TableQuery GetClassificationQueryByClassificationId(int classificationId)
        {
            var classification = DI.Factory.DBContractOne.CreateObject<Classification>();

            var q = new Obberel.DI.TableQuery(classification, true, "T0");

            // Only the Id is filtered here, with no type or activity condition, so inactive
            // classifications are returned too.
            q.Where.Add(new Obberel.DI.QueryParam(classification.Collumns[Classification.FieldsName.Id], classificationId));

            return q;
        }

        /// <summary>
        /// Retorna a lista das classificações ativas
        /// </summary>
        public List<Classification> GetClassificationsBy(ContractTypeEnum contractType, string userCode, bool restrictContractByClassification)
        {
            // This second Classification instance only serves to call FillCollection on the query
            // built separately by GetClassificationQueryBy.
            var classification = DI.Factory.DBContractOne.CreateObject<Classification>();
            var q = GetClassificationQueryBy(contractType, userCode, restrictContractByClassification);
            return classification.FillCollection(q);
        }

        /// <summary>
        /// Verifica se já existe algum contrato vinculado a classificação
        /// </summary>
        public bool ExistContractLinkedAtClassification(int classificationId)
        {
            var contract = DI.Factory.DBContractOne.CreateObject<Contract>();

            // Top = 1 caps the read at one contract, because only whether any row exists matters.
            var q = new Obberel.DI.TableQuery(contract, false, "T0") { Top = 1 };

            // Aliasing the Id to the IntColumn field lets the single selected column map onto
            // TableAdapterInt.
            contract.Collumns[Contract.FieldsName.Id].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;

            q.Fields.Add(contract.Collumns[Contract.FieldsName.Id]);

            q.Where.Add(new Obberel.DI.QueryParam(contract.Collumns[Contract.FieldsName.ClassificationId], classificationId));

            // Returns true when at least one contract carries this ClassificationId, and false for
            // a classification no contract uses.
            return contract.FillCollection<AdapterHelper.TableAdapterInt>(q).Any();
        }

        /// <summary>
        /// Runs the same Id filter as GetClassificationQueryByClassificationId directly. Returns
        /// the first row, or the default when no classification has that Id.
        /// </summary>
        public Classification GetClassificationById(int id)
        {
            var adapter = DI.Factory.DBContractOne.CreateObject<Classification>();

            var q = new Obberel.DI.TableQuery(adapter, false);

            q.Where.Add(new Obberel.DI.QueryParam(adapter.Collumns[Classification.FieldsName.Id], id));

            return adapter.FillCollection(q).FirstOrDefault();
        }
    }
}
