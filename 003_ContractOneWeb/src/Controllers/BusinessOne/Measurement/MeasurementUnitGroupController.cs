/*
 * Handles unit-of-measure groups under api/MeasurementUnitGroup, and every action requires an
 * authenticated caller. Reads by id and creation go through the group service. The full list,
 * updates and deletes call the group repository directly, so Update and Delete bypass the service
 * layer. Writes bind the whole group from the request body.
 */
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.BusinessOne.Projects;
using ContractOne.Domain.Services.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Measurement
{
    [ApiController]
    [Route("api/MeasurementUnitGroup")]
    public class MeasurementUnitGroupController: ControllerBase
    {
        public IMeasurementUnitGroupRepository _measurementUnitGroupRepository;
        public IMeasurementGroupService _measurementGroupService;
        
        public MeasurementUnitGroupController(IMeasurementGroupService measurementGroupService, IMeasurementUnitGroupRepository measurementUnitGroupRepository)
        {
            _measurementUnitGroupRepository = measurementUnitGroupRepository;
            _measurementGroupService = measurementGroupService;
        }
        
        [Authorize]
        [HttpGet("{id}")]
        public IActionResult GetId(int id)
        {
            // Fetches a single group through the service rather than the repository, which the
            // list action uses instead.
            var result = _measurementGroupService.GetById(id);
            return Ok(result);
        }
        
        [Authorize]
        [HttpGet]
        public IActionResult Get()
        {
            var result = _measurementUnitGroupRepository.GetGroup();
            return Ok(result);
        }

        [Authorize]
        [HttpPost]
        public IActionResult Add(MeasurementUnitGroup unit)
        {
            _measurementGroupService.Add(unit);
            return Ok(true);
        }
        
        [HttpPut]
        [Authorize]
        public IActionResult Update(MeasurementUnitGroup measure)
        {
            // Passes the posted group to the repository unchanged and replies true once the call
            // returns. Delete below follows the same pattern.
            _measurementUnitGroupRepository.Update(measure);
            return Ok(true);
        }

        [HttpDelete]
        [Authorize]
        public IActionResult Delete(MeasurementUnitGroup measure)
        {
            _measurementUnitGroupRepository.Delete(measure);
            return Ok(true);
        }
    }
}
