/*
 * Reads cost-accounting dimensions from ODIM and copies a contract's cost-center codes onto a line
 * of a SAPbobsCOM Documents object. Queries are raw SQL strings run inside the inherited Get, and
 * they return lists even when at most one code is sought. FillDimensionLineByContract relies on
 * IsActive, which checks a dimension number against the active rows.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;
using ContractOne.Infra.BancoDeDados;

using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;
using LinqToDB.Data;

namespace ContractOne.Infra.BusinessOne.CenterCosts
{
    public class DimensionRepository : BaseRepository<Dimension>, IDimensionRepository
    {
        private readonly List<Dimension> _dimensions;
        public DimensionRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<Dimension> All()
        {
            return Get(db =>
            {
                var sql = "SELECT * FROM [ODIM]".ToSQLAnsi();

                return db.Query<Dimension>(sql).ToList();
            });

        }
        /// <summary>
        /// true selects DimActive 'Y' and false selects 'N'; rows with any other value appear in
        /// neither list.
        /// </summary>
        public List<Dimension> GetActives(bool active)
        {
            var status = active ? "Y" : "N";

            var query = ("SELECT * FROM [ODIM] WHERE [DimActive] = '" + status + "'").ToSQLAnsi();

            return Get(db =>
            {
                return db.Query<Dimension>(query).ToList();
            });
        }
        /// <summary>
        /// Always asks for dimension 1; the list is empty when that row is missing.
        /// </summary>
        public List<Dimension> GetFirst()
        {
            int dimCode = 1;

            var query = $"SELECT * FROM [ODIM] WHERE [DimCode] = {dimCode}".ToSQLAnsi();

            return Get(db =>
            {
                return db.Query<Dimension>(query).ToList();
            });
        }

        /// <summary>
        /// The short code is written as a bare number, so it needs no quoting.
        /// </summary>
        public List<Dimension> GetByCode(short code)
        {
            var query = $"SELECT * FROM [ODIM] WHERE [DimCode] = {code}".ToSQLAnsi();

            return Get(db =>
            {
                return db.Query<Dimension>(query).ToList();
            });
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = $"ODIM";
            fluentMappingBuilder.Entity<Dimension>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.DimCode);
        }

       

        /// <summary>
        /// Writes to whichever line document.Lines currently points at. OcrCode goes to CostingCode
        /// for dimension 1, OcrCode2 goes to CostingCode2 for dimension 2, and so on up to 5. An
        /// empty code or an inactive dimension leaves that field as it was.
        /// </summary>
        public void FillDimensionLineByContract(Documents document, Contract contract)
        {
            if (!string.IsNullOrEmpty(contract.OcrCode) && IsActive(1))
            {
                document.Lines.CostingCode = contract.OcrCode;
            }
            if (!string.IsNullOrEmpty(contract.OcrCode2) && IsActive(2))
            {
                document.Lines.CostingCode2 = contract.OcrCode2;
            }
            if (!string.IsNullOrEmpty(contract.OcrCode3) && IsActive(3))
            {
                document.Lines.CostingCode3 = contract.OcrCode3;
            }
            if (!string.IsNullOrEmpty(contract.OcrCode4) && IsActive(4))
            {
                document.Lines.CostingCode4 = contract.OcrCode4;
            }
            if (!string.IsNullOrEmpty(contract.OcrCode5) && IsActive(5))
            {
                document.Lines.CostingCode5 = contract.OcrCode5;
            }
        }

        /// <summary>
        /// Uses _dimensions when it is set and otherwise queries the active ODIM rows, so each of
        /// the five calls from FillDimensionLineByContract may run a query. The method returns true
        /// when any active row has a DimCode equal to pDimension.
        /// </summary>
        public bool IsActive(int pDimension)
        {
            return (_dimensions ?? GetActives(true)).Any(DIM => DIM.DimCode == pDimension);

        }
    }
}
