namespace ContractOne.Domain.Contracts
{
	/// <summary>
	/// Document linked to a dispute through DisagreementContractId. The file itself is referenced
	/// by ArchiveId.
	/// </summary>
	public class DisagreementContractDocument
	{
		/// <summary>
		///  Constructor
		/// </summary>		
		public DisagreementContractDocument()
		{
		}


		/// <summary>
		/// Id
		/// </summary>		
		public int Id { get; set; }

		/// <summary>
		/// Id divergencia do contrato
		/// </summary>		
		public int DisagreementContractId { get; set; }

		/// <summary>
		/// Descrição
		/// </summary>		
		public string Description { get; set; }

		/// <summary>
		/// Id do anexo
		/// </summary>		
		public int ArchiveId { get; set; }

		/// <summary>
		/// Observações
		/// </summary>		
		public string Comments { get; set; }

		/// <summary>
		/// Data de criação
		/// </summary>		
		public DateTime DateAdd { get; set; }
	}
}
