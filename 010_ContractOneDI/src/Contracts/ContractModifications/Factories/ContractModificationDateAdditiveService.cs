/*
 * Ties a contract modification to its date-conclusion additive through a modification line whose
 * place is DateAdditive and whose DocId holds the additive's Id. One method loads or builds the
 * additive, one creates the linking line and one finds that line again by additive Id.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Helpers.AdapterHelper;

namespace ContractOne.DI.Contracts.ContractModifications.Factories;
public class ContractModificationDateAdditiveService(
    ITableAdapterHelper tableAdapterHelper,
    IContractAdditiveService contractAdditiveService,
    IContractModificationLineService contractModificationLineService) : IContractModificationDateAdditiveService
{
    private readonly ITableAdapterHelper _tableAdapterHelper = tableAdapterHelper;
    private readonly IContractAdditiveService _contractAdditiveService = contractAdditiveService;
    private readonly IContractModificationLineService _contractModificationLineService = contractModificationLineService;

    public ContractAdditive CreateOrGetDateAdditiveByModificationLine(ContractModification contractModification, Contract contract)
    {
        // Only the first DateAdditive line counts, and any others are ignored. With no such line,
        // a new DateConclusion additive is filled from the contract; otherwise the linked additive
        // is loaded by the line's DocId.
        ContractModificationLine? line = contractModification.Lines.FirstOrDefault(c => c.IsPlaceDateAdditive());
        if (line == null)
        {
            ContractAdditive additive = _tableAdapterHelper.CreateObject<ContractAdditive>();
            additive.TypeEnum = ContractAdditiveTypeEnum.DateConclusion;
            additive.FillByContract(contract);
            return additive;
        }

        return _contractAdditiveService.GetByKey(line.DocId);
    }

    public ContractModificationLine CreateContractModificationLine(ContractAdditive additive)
    {
        ContractModificationLine contractModificationLine = _tableAdapterHelper.CreateObject<ContractModificationLine>();
        contractModificationLine.SetPlaceDateAdditive();
        // DocId copies the additive's Id at this moment, so the additive needs its Id before this
        // call, and a later change to it is not reflected here.
        contractModificationLine.DocId = additive.Id;
        return contractModificationLine;
    }

    public ContractModificationLine GetContractModificationLine(ContractAdditive additive)
    {
        // The lookup pairs DocId with the DateAdditive place, so a line of another place carrying
        // the same DocId does not match. A miss throws with the additive Id formatted into the
        // message.
        ContractModificationLine? line = _contractModificationLineService.GetByDocIdAndPlace(additive.Id, EContractModificationPlace.DateAdditive);
        if (line == null)
            throw new Exception("Linha de modificação para aditivo de data Nº [{0}] não encontrada.".Fmt(additive.Id));

        return line;
    }
}
