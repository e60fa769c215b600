/*
 * Pairs a project code with a warehouse, optionally marked Default, and checks that both codes are
 * filled, returning failures as a result list. UndertakingWarehouseViewModel carries the same
 * fields with no validation.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Security.Settings.UndertakingWarehouses
{
    public class UndertakingWarehouse
    {
        public int Id { get; set; }
        public string PrjCode { get; set; }
        public string WhsCode { get; set; }
        public string WhsName { get; set; }
        public bool Default { get; set; }

        public ContractOneResultResponse Validate()
        {
            var resultResponse = new ContractOneResultResponse();

            // On failure the empty or null code itself is passed as message argument and as tag,
            // so the entry carries no identifying value.
            if (string.IsNullOrEmpty(PrjCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidPrjCode, new[] { PrjCode }), PrjCode));
            if (string.IsNullOrEmpty(WhsCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidWhsCode, new[] { WhsCode }), WhsCode));

            return resultResponse;
        }
    }

    public class UndertakingWarehouseViewModel
    {
        public int Id { get; set; }
        public string PrjCode { get; set; }
        public string WhsCode { get; set; }
        public string WhsName { get; set; }
        public bool Default { get; set; }
    }
}
