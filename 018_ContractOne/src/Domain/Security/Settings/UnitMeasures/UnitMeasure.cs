/*
 * Holds a unit of measure's symbol, name, type value and decimal-place counts, and checks them in
 * Validate. Validate runs every rule in turn without stopping early, adding one error entry per
 * failed rule to a single response, so a caller sees all problems at once.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Security.Settings.UnitMeasures
{
    public class UnitMeasure
    {
        /// <summary>
        /// A Symbol longer than this fails validation, and the limit is put into the error text;
        /// for example "KGS" passes and "KILO" fails.
        /// </summary>
        private const int MAX_SYMBOL_LENGTH = 3; // Defina o comprimento máximo do Symbol
        private const int MIN_DEC_FOR = 0;
        /// <summary>
        /// DecForQuantity and DecForValue must lie within MIN_DEC_FOR..MAX_DEC_FOR inclusive, so 0
        /// and 6 pass while -1 and 7 fail.
        /// </summary>
        private const int MAX_DEC_FOR = 6;

        public UnitMeasure()
        {
            Symbol = string.Empty; // Inicialize Symbol com string vazia
        }

        public string Symbol { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public decimal TypeValue { get; set; }
        public int DecForQuantity { get; set; }
        public int DecForValue { get; set; }

        /// <summary>
        /// Returns a response whose result list stays empty when every rule passes.
        /// </summary>
        public ContractOneResultResponse Validate()
        {
            ContractOneResultResponse response = new ContractOneResultResponse();

            if (string.IsNullOrEmpty(this.Symbol))
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUnitName), this.Symbol));
            }
            // The null/empty guard keeps Length from being read on null, and it means an empty
            // symbol is reported only once, by the check above.
            if(!string.IsNullOrEmpty(this.Symbol) && Symbol.Length> MAX_SYMBOL_LENGTH)
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.SymbolExceedsAllowedSize, new string[]{MAX_SYMBOL_LENGTH.To<string>()}), this.Symbol));
            }
            if (string.IsNullOrEmpty(this.Name))
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidUnitName), this.Symbol));
            }
            // Only an exact zero is rejected here; a negative TypeValue passes this check.
            if (decimal.Zero.Equals(this.TypeValue))
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidTypeValueUnit), "", "", this.Symbol));
            }
            if (DecForQuantity > MAX_DEC_FOR || DecForQuantity < MIN_DEC_FOR)
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidDecForQuantityToUnit, new string[] { MIN_DEC_FOR.To<string>(), MAX_DEC_FOR.To<string>() }), "", "", this.Symbol));
            }
            // Both bounds are turned to text and passed as message arguments so the error names
            // the allowed range.
            if (DecForValue > MAX_DEC_FOR || DecForValue < MIN_DEC_FOR)
            {
                response.result.Add(new ResultResponse(MessageType.Error.ToString(), MessageService.Message(MessageSystem.InvalidDecForValueToUnit, new string[] { MIN_DEC_FOR.To<string>(), MAX_DEC_FOR.To<string>() }), MessageService.Message(MessageSystem.InvalidDecForValueToUnit, new string[] { MIN_DEC_FOR.To<string>(), MAX_DEC_FOR.To<string>() }), MessageService.Message(MessageSystem.InvalidDecForValueToUnit, new string[] { MIN_DEC_FOR.To<string>(), MAX_DEC_FOR.To<string>() }), this.Symbol));
            }

            return response;
        }
    }
}
