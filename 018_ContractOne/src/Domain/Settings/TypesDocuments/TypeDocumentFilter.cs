/*
 * Builds an expression-tree predicate over TypeDocument descriptions that lowercases both sides
 * before Contains, so the match is a case-insensitive substring test; for example, "Con" matches
 * "contrato".
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.TypesDocuments
{
    public class TypeDocumentFilter
    {
        /// <summary>
        /// Busca por descrição
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public static Expression<Func<TypeDocument, bool>> GetByDescription(string description) =>
            t => t.Description.ToLower().Contains(description.ToLower());
    }
}
