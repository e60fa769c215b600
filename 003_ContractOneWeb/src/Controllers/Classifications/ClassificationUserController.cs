/*
 * Manages classification-user records under api/classificationUser by passing each request to
 * IClassificationUserService. The write actions are POSTs on fixed route names and answer Ok(true)
 * once the service call returns, so a failure reaches the client only as an exception. Because the
 * controller has [ApiController], the complex parameters of the write actions are bound from the
 * request body. Reads either filter by a classification id or return everything.
 */
using System.Collections.Generic;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Common;
using ContractOne.Domain.Company;
using ContractOne.Domain.Security;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Classifications;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Classifications
{
    [ApiController]
    [Route("api/classificationUser")]
    public class ClassificationUserController : ControllerBase
    {
        private readonly IClassificationUserService _classificationUserService;
        public ClassificationUserController(IClassificationUserService classificationUserService)
        {
            _classificationUserService = classificationUserService;
        }

        [Authorize]
        [HttpPost]
        [Route("saveFromList")]
        public IActionResult SaveFromList(List<ClassificationUser> classificationUsers)
        {
            // The whole list goes to the service in one call, and the controller does not check it
            // first.
            _classificationUserService.SaveFromList(classificationUsers);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("add")]
        public IActionResult Add(ClassificationUser classificationUser)
        {
            _classificationUserService.Add(classificationUser);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("remove")]
        public IActionResult Remove(ClassificationUser classificationUser)
        {
            _classificationUserService.Remove(classificationUser);
            return Ok(true);
        }
        
        /// <summary>
        /// The literal route getAll outranks this parameter route in attribute routing, so
        /// api/classificationUser/getAll reaches GetAllClassification and not this action with a
        /// failed int bind.
        /// </summary>
        [Authorize]
        [HttpGet]
        [Route("{classification}")]
        public IActionResult GetByKey(int classification)
        {
            var userClassification = _classificationUserService.GetByClassification(classification);
            return Ok(userClassification);
        }

        [Authorize]
        [HttpGet]
        [Route("getAll")]
        public IActionResult GetAllClassification()
        {
            var userClassification = _classificationUserService.GetAll();
            return Ok(userClassification);
        }
    }
}
