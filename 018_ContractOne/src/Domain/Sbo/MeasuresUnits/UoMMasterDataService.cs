/*
 * Looks up a unit of measure by code through the repository and turns a missing result into a
 * localized exception.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.MeasuresUnits;

public class UoMMasterDataService(IUoMMasterDataRepository uomMasterDataRepository) : IUoMMasterDataService
{
    private readonly IUoMMasterDataRepository _uomMasterDataRepository = uomMasterDataRepository;

    public UoMMasterData GetUnitMeasureByUomCode(string uomCode)
    {
        var result= _uomMasterDataRepository.GetUnitMeasureByUomCode(uomCode);
        // A null result means no row matched; the message carries the code, so code KG yields an
        // error naming [KG].
        if(result == null)
            throw new Exception(i18n("Unidade de medida [{0}] não encontrada.", uomCode));

        return result;
    }
}
