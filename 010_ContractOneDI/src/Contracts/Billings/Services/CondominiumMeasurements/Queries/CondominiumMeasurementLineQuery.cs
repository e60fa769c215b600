/*
 * Finds the measurement line that a given measurement owner record belongs to by walking a chain
 * of four linked tables: owner to product, product to undertaking, and undertaking to line. One
 * query is rooted at the line table. The other three tables are attached with column-to-column
 * join conditions, the result is filtered on the owner's id, and the first line filled from the
 * rows is returned.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.QueriesFormat;
using System.Data.Common;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumMeasurements.Queries
{
	public class CondominiumMeasurementLineQuery : ICondominiumMeasurementLineQuery
	{
		public CondominiumMeasurementLine GetCondMsrLineByMsrOwnerId(int msrOwnerId)
		{
			CondominiumMeasurementLine condMsrLine = DBContractOne.CreateObject<CondominiumMeasurementLine>();
			CondominiumMeasurementUndertaking condMsrUndert = DBContractOne.CreateObject<CondominiumMeasurementUndertaking>();
			CondominiumMeasurementProduct condMsrProduct = DBContractOne.CreateObject<CondominiumMeasurementProduct>();
			CondominiumMeasurementOwner condMsrOwner = DBContractOne.CreateObject<CondominiumMeasurementOwner>();

			// Only the root T0 is filled into objects; T1 to T3 are joined just so their columns
			// can be compared. Each table gets its own alias so the generated query can tell the
			// columns apart.
			Obberel.DI.TableQuery query = new Obberel.DI.TableQuery(condMsrLine, true, "T0");
			Obberel.DI.TableQuery queryMsrUndert = new Obberel.DI.TableQuery(condMsrUndert, false, "T1");
			Obberel.DI.TableQuery queryMsrProduct = new Obberel.DI.TableQuery(condMsrProduct, false, "T2");
			Obberel.DI.TableQuery queryMsrOwner = new Obberel.DI.TableQuery(condMsrOwner, false, "T3");

			// The joins follow the chain: line id to the undertaking's line id, then undertaking
			// id to the product's undertaking id, then product id to the owner's product id. This
			// lets the owner-id filter reach back to the line.
			query.Joins.Add(new Obberel.DI.Join(queryMsrUndert, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(condMsrLine.Collumns[CondominiumMeasurementLine.FieldsName.Id]) { Value1Column = new Obberel.DI.QueryParam(condMsrUndert.Collumns[CondominiumMeasurementUndertaking.FieldsName.CondominiumMeasurementLineId]) })));
			query.Joins.Add(new Obberel.DI.Join(queryMsrProduct, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(condMsrUndert.Collumns[CondominiumMeasurementUndertaking.FieldsName.Id]) { Value1Column = new Obberel.DI.QueryParam(condMsrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.CondominiumMeasurementUndertakingId]) })));
			query.Joins.Add(new Obberel.DI.Join(queryMsrOwner, new Obberel.DI.WhereCollection(new Obberel.DI.QueryParam(condMsrProduct.Collumns[CondominiumMeasurementProduct.FieldsName.Id]) { Value1Column = new Obberel.DI.QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.CondominiumMeasurementProductId]) })));

			query.Where.Add(new Obberel.DI.QueryParam(condMsrOwner.Collumns[CondominiumMeasurementOwner.FieldsName.Id], msrOwnerId));

			// If the joins yield several rows, only the first filled line is returned. When no
			// owner matches, FirstOrDefault gives null, so callers must handle a null result.
			return condMsrLine.FillCollection<CondominiumMeasurementLine>(query).FirstOrDefault();
		}
	}
}
