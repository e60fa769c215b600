/*
 * Serves enum-based lookup lists at api/types, and because neither action has [Authorize], they
 * are open to any caller. purchaseType turns each PurchaseObjectTypeEnum value into a
 * TypeDescription<int> wrapped in Response. sqlTypes builds plain Id/Description pairs from
 * ServerType and returns them unwrapped.
 */
using ContractOne.Domain.Common;
using ContractOne.Domain.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Domain.Common.TypeDescription;

namespace ContractOne.Web.Controllers.Commons
{
    [ApiController]
    [Route("api/types")]
    public class TypeController : ControllerBase
    {
        public TypeController() { }

        [HttpGet]
        [Route("purchaseType")]
        public IActionResult GetAll()
        {
            // Enum.GetValues yields one entry per named member, so two names sharing a value would
            // give duplicates; Distinct keeps one of each value.
            var purchaseTypes = Enum.GetValues(typeof(PurchaseObjectTypeEnum))
                 .Cast<PurchaseObjectTypeEnum>()
                 .Distinct()
                 .Select(v => new TypeDescription<int>((int)v))
                 .ToList();

            var retorno = new Response<List<TypeDescription<int>>>(purchaseTypes);

            return Ok(retorno);
        }


        [Route("sqlTypes")]
        [HttpGet]
        public IActionResult GetTypes()
        {
            List<TypeDescription> serverTypes = new List<TypeDescription>();
            var values = Enum.GetValues(typeof(ServerType)).Cast<ServerType>().ToList();
            foreach (var server in values)
            {
                // ToString gives the member name, so the description is the enum name, and Id is
                // its underlying integer.
                serverTypes.Add(new TypeDescription
                {
                    Id = (int)server,
                    Description = server.ToString()
                });
            }

            return Ok(serverTypes);
        }
    }
}
