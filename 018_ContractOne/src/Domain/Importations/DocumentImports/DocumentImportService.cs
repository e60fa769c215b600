#region usings

// Fluent Validation

using FluentValidation;

using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

#endregion

namespace ContractOne.Domain.Importations.DocumentImports
{
    /// <summary>
    /// A thin service over the document import repository: lookups pass straight through, except
    /// the web-hook query, which checks its filter first.
    /// </summary>
    public  class DocumentImportService : IDocumentImportService
    {
        #region Attribures

        /// <summary>
        /// Both dependencies are set once in the constructor and never replaced.
        /// </summary>
        private readonly IDocumentImportRepository _documentImportRepository;
        private readonly IValidator<DocumentImportFilter> _validator;

        #endregion

        #region Constructor

        public DocumentImportService(IDocumentImportRepository documentImportRepository, IValidator<DocumentImportFilter> validator)
        {
            _documentImportRepository = documentImportRepository;
            _validator = validator;
        }

        #endregion

        /// <summary>
        /// No validation; the alternative number reaches the repository as given.
        /// </summary>
        public List<DocumentImportDto> GetByAlternativeNumber(string alternativeNumber)
        {
            return _documentImportRepository.GetByAlternativeNumber(alternativeNumber);
        }

        /// <summary>
        /// Retorna os dados das importacoes por filtros utilizado pelo WebHook
        /// </summary>
        /// <param name="filter">Filtro</param>
        /// <returns>Lis de DocumentosDto</returns>
        public List<DocumentImportDto> GetDocumentImportsByWebHook(DocumentImportFilter filter)
        {
            // Valida filtros
            _validator.ValidateAndThrowIfNeeded(filter, ApplyTo.Get);
            // The filter is checked with the Get rule set before this query runs, and the
            // integration source is fixed to WebHook.
            return _documentImportRepository.GetDocumentImportByFilter(filter, IntegrationSourceEnum.WebHook);
        }

        /// <summary>
        /// Recupera enums disponiveis
        /// </summary>
        /// <returns>Lis de lista de enums</returns>
        public  List<EnumResult> GetImportStatusEnumList()
        {
            // Each ImportStatusEnum member becomes a pair of its int value and its name text.
            var result = Enum.GetValues(typeof(ImportStatusEnum)).Cast<ImportStatusEnum>().Select(c => new EnumResult
            {
                Code = (int)c,
                Name = c.ToString()
            }).ToList();
            return result;
        }
    }
}
