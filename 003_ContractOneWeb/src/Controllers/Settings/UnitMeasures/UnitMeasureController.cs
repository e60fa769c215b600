using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Services.Settings.UnitMeasures;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.UnitMeasures;

[ApiController]
[Route("api/unitmeasure")]
public class UnitMeasureController : ControllerBase
{
    private IUnitMeasureService _unitMeasureService;
    public UnitMeasureController(IUnitMeasureService unitMeasureService)
    {
        _unitMeasureService = unitMeasureService;
    }

    [HttpPost]
    [Route("saveFromList")]
    [Authorize]
    public IActionResult SaveFromList(List<UnitMeasure> unitsMeasure)
    {
        var response = _unitMeasureService.SaveFromList(unitsMeasure);

        return Ok(response);
    }
    
    /// <summary>
    ///     Adiciona uma nova unidade de medida
    /// </summary>
    /// <param name="unitMeasure"></param>
    /// <returns></returns>
    [HttpPost]
    [Authorize]
    public IActionResult Add(UnitMeasure unitMeasure)
    {
        _unitMeasureService.Add(unitMeasure);

        return Ok(true);
    }

    /// <summary>
    ///     Atualiza uma unidade de medida
    /// </summary>
    /// <param name="unitMeasure"></param>
    /// <returns></returns>
    [HttpPut("{symbol}")]
    [Authorize]
    public IActionResult Update(UnitMeasure unitMeasure)
    {
        _unitMeasureService.Update(unitMeasure);

        return Ok(true);
    }

    /// <summary>
    ///     Remove uma unidade de medida
    /// </summary>
    /// <param name="unitMeasure"></param>
    /// <returns></returns>
    [HttpDelete("{symbol}")]
    [Authorize]
    public IActionResult Delete(UnitMeasure unitMeasure)
    {
        _unitMeasureService.Delete(unitMeasure);

        return Ok(true);
    }

    /// <summary>
    ///     Busca todas unidades de medida
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var units = _unitMeasureService.GetAll();

        return Ok(units);
    }

    /// <summary>
    ///     Busca uma unidade de medida por simbolo
    /// </summary>
    /// <param name="symbol"></param>
    /// <returns></returns>
    [HttpGet, Route("{symbol}")]
    [Authorize]
    public IActionResult GetBySymbol(string symbol)
    {
        var unit = _unitMeasureService.GetBySymbol(symbol);

        return Ok(unit);
    }

    [HttpGet]
    [Route("types")]
    [Authorize]
    public IActionResult GetUnitTypes()
    {
        var unitTypes = _unitMeasureService.GetUnitTypes();

        return Ok(unitTypes);
    }
}
