/*
 * Thrown to refuse inserting a measurement that lacks a document, with a fixed message passed
 * through i18n.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts;

namespace ContractOne.Domain.Measurements.Exceptions;

public class MeasurementMissingDocumentExcepition : Exception
{
    public MeasurementMissingDocumentExcepition() : base("Não é possivel inserir medição faltando documento!".i18n()){ }
}
