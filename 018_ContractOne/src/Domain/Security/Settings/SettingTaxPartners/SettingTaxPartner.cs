/*
 * Holds a tax setting tied to a business partner and checks its fields, collecting every failure
 * into a ContractOneResultResponse rather than stopping at the first. Each entry is typed as an
 * error and tagged with TaxName, so callers can tell which setting failed. An empty result means
 * all checks passed.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Security.Settings.SettingTaxPartners
{
    public class SettingTaxPartner
    {
        public int Id { get; set; }
        public string WtCode { get; set; }
        public string WtName { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public bool UseState { get; set; }
        public string State { get; set; }
        public string CfopCode { get; set; }
        public int ModelId { get; set; }
        public string ModelName { get; set; }
        public string TaxCode { get; set; }
        public string TaxName { get; set; }
        public bool NotEnabledTaxBase { get; set; }

        public ContractOneResultResponse Validate()
        {
            var resultResponse = new ContractOneResultResponse();

            // WtCode is tested with IsNullOrEmpty, so a whitespace-only code passes this check,
            // and the length check below skips it too.
            if (string.IsNullOrEmpty(WtCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.ExistentWtCode), TaxName));

            if (string.IsNullOrEmpty(CardCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(),  MessageService.Message(MessageSystem.CardCodeNotInformed), TaxName));

            // State is required only when UseState is set.
            if (UseState && string.IsNullOrWhiteSpace(State)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.EmptyState), TaxName));

            if (string.IsNullOrWhiteSpace(TaxCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.EmptyTaxCode), TaxName));

            if (string.IsNullOrWhiteSpace(CfopCode)) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.EmptyCFop), TaxName));

            // Length limits run only on filled values, so an empty field reports one error, not
            // two; for example WtCode "ABCDE" (5 characters) fails here.
            if (!string.IsNullOrWhiteSpace(WtCode) && WtCode.Length > 4) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.LenWtCode), TaxName));

            // The two-character State limit applies whether or not UseState is set.
            if (!string.IsNullOrWhiteSpace(State) && State.Length > 2) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.LenWtCode), TaxName));

            // TaxCode may hold up to 20 characters and CfopCode up to 4.
            if (!string.IsNullOrEmpty(TaxCode) && TaxCode.Length > 20) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.TaxesIsNotInformed), TaxName));

            if (!string.IsNullOrEmpty(CfopCode) && CfopCode.Length > 4) resultResponse.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.LenCFop), TaxName));

            return resultResponse;
        }
    }
}
