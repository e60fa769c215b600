namespace ContractOne.Domain.Contracts.Disagreement
{
	/// <summary>
	/// File attached to a dispute document, pointing back through DisagreementDocumentId.
	/// </summary>
	public class DisagreementContractDocumentAttach
	{
		/// <summary>
		///  Id
		/// </summary>		
		public int Id { get; set; }

		/// <summary>
		///  Divergence doc ID
		/// </summary>		
		public int DisagreementDocumentId { get; set; }

		/// <summary>
		///  Nome do arquivo
		/// </summary>		
		public string FileName { get; set; }

		/// <summary>
		///  Extention of the file
		/// </summary>		
		public string ExtensionFile { get; set; }

		/// <summary>
		///  Archive ID
		/// </summary>		
		public int ArchiveId { get; set; }
	}
}
