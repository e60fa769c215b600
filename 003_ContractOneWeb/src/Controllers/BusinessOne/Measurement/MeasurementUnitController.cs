/*
 * Exposes measurement units over HTTP under api/measurementUnit and splits the work between two
 * collaborators. Most queries go straight to the unit repository, while creation, update, bulk
 * save and deletion go to the measurement unit service. The group-definition repository is used
 * only to find which unit entries belong to a group, and those entries are then matched against
 * the full unit list. Write actions carry [Authorize] and reply with true once the service call
 * returns; if the call throws, that reply is never sent.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Infra.Data.UserDataDefinitions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Measurement
{
    [ApiController]
    [Route("api/measurementUnit")]
    public class MeasurementUnitController: ControllerBase
    {
        public IMeasurementUnitRepository _measurementUnitRepository;
        public IMeasurementUnitService _measurementService;
        public IUoMGroupDefinitionRepository _uoMGroupDefinitionRepository;
        
        public MeasurementUnitController(IMeasurementUnitRepository measurementUnitRepository, IMeasurementUnitService measurementService, IUoMGroupDefinitionRepository uoMGroupDefinitionRepository)
        {
            _measurementUnitRepository = measurementUnitRepository;
            _measurementService = measurementService;
            _uoMGroupDefinitionRepository = uoMGroupDefinitionRepository;
        }
        
        [HttpGet("byGroup/{UgpEntry}")]
        public IActionResult GetAllByGroup(int ugpEntry)
        {
            // Collects the UomEntry values from the group's definition rows. ToList runs this
            // lookup once, before the filter below, so each unit is checked against a fixed list.
            var groupUnits = _uoMGroupDefinitionRepository.GetIdList(ugpEntry).Select(d => d.UomEntry).ToList();
            // Keeps only the units whose UomEntry appears among the group's entries. A group with
            // no definition rows gives an empty list, not an error.
            var result = _measurementUnitRepository.All().Where(u => groupUnits.Contains(u.UomEntry)).ToList();
            return Ok(result);
        }
        
        [HttpGet]
        public IActionResult Get()
        {
            var result = _measurementUnitRepository.All();
            return Ok(result);
        }

        [HttpGet("allUnits/{ugpEntry}/{itemCode}")]
        public IActionResult GetUnits(int ugpEntry, string itemCode)
        {
            var result = _measurementService.GetUnits(ugpEntry, itemCode);
            return Ok(result);
        }
        
        [HttpGet("{id}")]
        public IActionResult Id(int id)
        {
            var result = _measurementUnitRepository.GetId(id);
            return Ok(result);
        }

        /// <summary>
        /// [ApiController] infers body binding for complex types, so the unit is read from the JSON
        /// body. Invalid model state returns 400 before this action runs.
        /// </summary>
        [Authorize]
        [HttpPost]
        public IActionResult Create(MeasurementUnit unit)
        {
            _measurementService.Add(unit);
            return Ok(true);
        }

        [Authorize]
        [HttpPut]
        public IActionResult Update(MeasurementUnit unit)
        {
            _measurementService.Update(unit);
            return Ok(true);
        }

        [Authorize]
        [HttpPost("up/all")]
        public IActionResult SaveFromList(List<MeasurementUnit> unit)
        {
            // A null or empty body returns 200 with false and never reaches the service, so
            // callers must check the boolean and not only the status code.
            if (unit.IsNullOrEmpty())
            {
                return Ok(false);
            }
            _measurementService.SaveFromList(unit);
            return Ok(true);
        }
        
        [Authorize]
        [HttpDelete("del")]
        public IActionResult Delete(MeasurementUnit unit)
        {
            // DELETE also reads the unit from the request body, so the client sends the unit
            // itself rather than an id in the route.
            _measurementService.Delete(unit);
            return Ok(true);
        }

        [HttpGet("forPurchase/{ugpEntry}")]
        public IActionResult GetAllUnitsForPurchase(int ugpEntry)
        {
            // Queries the group's units with the fixed object type 1470000113. The forSale action
            // below makes the same call with 22.
            var result = _measurementUnitRepository.GetAllByObjectType(1470000113, ugpEntry);
            return Ok(result);
        }

        [HttpGet("forSale/{ugpEntry}")]
        public IActionResult GetAllByPurchaseType(int ugpEntry)
        {
            var result = _measurementUnitRepository.GetAllByObjectType(22, ugpEntry);
            return Ok(result);
        }
    }
}
