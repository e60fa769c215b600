/*
 * LinqToDB mapping of the IV_C1_StockPatrimony table: an identity key, a warehouse code and a
 * warehouse name.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Patrimony
{
	[Table(Name = "IV_C1_StockPatrimony")]
	public class StockPatrimony
	{
		[Column(IsPrimaryKey = true, IsIdentity = true)]
		public int Id { get; set; }
		
		
		[Column]
		public string WhsCode { get; set; }
		
		
		[Column]
		public string WhsName { get; set; }
	}
}
