/*
 * Bundles the inputs of a contract copy. These are the new and base contracts, and the base lines,
 * taxes and representatives chosen for copying. They also include the partner code and name,
 * alternate number, company database and classification given to the new contract.
 * ContractCopyService reads only the Id of each listed line, tax and representative to decide what
 * to copy from the base.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.ContractCopies;

public class ContractCopyParam(
    Contract newContract,
    Contract contractBase,
    List<ContractLine> lines,
    List<ContractTax> taxes,
    List<ContractRepresentative> representatives,
    string cardCode,
    string cardName,
    string alternativeNumber,
    string companyDb,
    int classificationId)
{
    public Contract NewContract { get; set; } = newContract;

    public Contract ContractBase { get; set; } = contractBase;

    public List<ContractLine> Lines { get; set; } = lines;

    public List<ContractTax> Taxes { get; set; } = taxes;

    public List<ContractRepresentative> Representatives { get; set; } = representatives;

    public string CardCode { get; set; } = cardCode;

    public string CardName { get; set; } = cardName;

    public string AlternativeNumber { get; set; } = alternativeNumber;

    public string CompanyDb { get; set; } = companyDb;

    public int ClassificationId { get; set; } = classificationId;
}
