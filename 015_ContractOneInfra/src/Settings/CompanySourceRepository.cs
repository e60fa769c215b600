/*
 * Looks up CompanySource records, mostly projecting the Id, CompanyName and BusinessPlaceId
 * columns into CompanySourceInfo. Each method creates a CompanySource entity through
 * DBContractOne, builds a TableQuery on it, adds Fields and at most one Where condition, and keeps
 * the first row of FillCollection, so a missing match yields null. The TaxIdNum lookup also joins
 * the BusinessPlace table for a given companyDb and reads back only the CompanySource Id through
 * an integer adapter, returning 0 when nothing matches.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using AdapterHelper = ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Repositories;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using System.Linq;

namespace ContractOne.Infra.Settings
{
    public class CompanySourceRepository : ICompanySourceRepository
    {
        public System.Collections.Generic.List<CompanySource> GetAll()
        {
            return DBContractOne.GetAll<CompanySource>();
        }

        /// <summary>
        /// No Where and no ordering are added, so the row returned is whichever the database yields
        /// first; null when the table has no rows.
        /// </summary>
        public CompanySourceInfo GetFirstCompanySourceInfo()
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false, "T0");

            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.Id]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.CompanyName]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);

            var resultado = companySource.FillCollection<CompanySourceInfo>(companySourceQuery)
                .FirstOrDefault();

            return resultado;
        }

        public CompanySourceInfo GetCompanySourceInfo(int companySourceId)
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false, "T0");

            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.Id]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.CompanyName]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);

            companySourceQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], companySourceId));

            return companySource.FillCollection<CompanySourceInfo>(companySourceQuery)
                .FirstOrDefault();
        }

        /// <summary>
        /// Matches on BusinessPlaceId instead of Id; if several sources share the business place,
        /// only the first returned row is used.
        /// </summary>
        public CompanySourceInfo GetCompanySourceInfoByBplId(int bplId)
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false);

            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.Id]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.CompanyName]);
            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId]);

            companySourceQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], bplId));

            return companySource.FillCollection<CompanySourceInfo>(companySourceQuery)
                .FirstOrDefault();
        }

        /// <summary>
        /// Resolves a TaxIdNum value to a CompanySource Id: CompanySource (T0) joins BusinessPlace
        /// (T1) on CompanySource.BusinessPlaceId = BusinessPlace.BPLId, filtered by
        /// BusinessPlace.TaxIdNum.
        /// </summary>
        public int GetCompanySourceByTaxIdNum(string companyDb, string taxIdNum)
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var businessPlace = new BusinessPlace(companyDb);

            var companySourceQuery = new TableQuery(companySource, false, "T0");
            var businessPlaceQuery = new TableQuery(businessPlace, false, "T1");

            // Renomear o campo Id da tabela CompanySource para indentificar na conversão
            companySource.Collumns[CompanySource.FieldsName.Id].Alias = $"{AdapterHelper.TableAdapterInt.FieldsName.IntColumn}";

            companySourceQuery.Fields.Add(companySource.Collumns[CompanySource.FieldsName.Id]);

            // Join com a tabela do B1
            companySourceQuery.Joins.Add(new Join(
                businessPlaceQuery,
                new WhereCollection(
                    new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                    {
                        Value1Column = new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.BPLId])
                    }
                )
            ));

            companySourceQuery.Where.Add(new QueryParam(businessPlace.Collumns[BusinessPlace.FieldsName.TaxIdNum], taxIdNum));

            // FillCollection is called on businessPlace although the query is rooted on
            // companySource; with the alias set above, the single selected Id lands in IntColumn.
            // For example, a match on CompanySource Id 7 returns 7, while no match gives a null
            // first row and the ?? turns it into 0.
            var resultado = businessPlace.FillCollection<AdapterHelper.TableAdapterInt>(companySourceQuery)
                .FirstOrDefault()?.IntColumn ?? 0;

            return resultado;
        }

        /// <summary>
        /// Despite its name this returns the entity, not a bool: no Fields are added, rows are read
        /// into CompanySource itself, and null comes back when no row has that Id.
        /// </summary>
        public CompanySource ExistCompanySource(int companyId)
        {
            var companySource = DBContractOne.CreateObject<CompanySource>();
            var companySourceQuery = new TableQuery(companySource, false);
            companySourceQuery.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], companyId));

            return companySource.FillCollection<CompanySource>(companySourceQuery)
                .FirstOrDefault();
        }
    }
}
