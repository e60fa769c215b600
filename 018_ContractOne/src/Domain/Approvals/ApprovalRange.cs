/*
 * Models an approval range within a pattern. A range is either a value band, any value, or a
 * query, and it owns its approval levels. Validate checks the value band or the query depending on
 * how the pattern works, and it always checks the levels. Errors are collected into an Exceptions
 * object rather than thrown. SetKey pushes the range Id down into each level. The two enum
 * properties are plain casts over the stored integer ids.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;


namespace ContractOne.Domain.Approvals
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ApprovalRange
    {
        /// <summary>
        /// Creates ApprovalLevels empty, so ValidateLevels and SetKey can call Any and ForEach on a
        /// new range without a null check.
        /// </summary>
        public ApprovalRange()
        {
            ApprovalLevels = new List<ApprovalLevel>();
        }
        public int Id { get; set; }
        public int? PatternId { get; set; }
        public string Query { get; set; }
        public string Description { get; set; }
        public int AnyValue { get; set; }
        public decimal InitialValue { get; set; }
        public decimal EndValue { get; set; }
        public virtual List<ApprovalLevel> ApprovalLevels { get; set; }
        public int ApprovalRangeTypeId { get; set; }
        public int ContractTypeId { get; set; }
        /// <summary>
        /// Casts ApprovalRangeTypeId directly with no range check, so any stored integer, even one
        /// with no named member, comes back as an enum value.
        /// </summary>
        public ApprovalRangeTypeEnum ApprovalRangeTypeEnum 
        {
            get
            {
                return (ApprovalRangeTypeEnum)ApprovalRangeTypeId;
            }
            set
            {
                ApprovalRangeTypeId = (int)value;
            }
        }
        public ContractTypeEnum ContractTypeEnum 
        {
            get
            {
                return (ContractTypeEnum)ContractTypeId;
            }
            set
            {
                ContractTypeId = (int)value;
            }
        }
        /// <summary>
        /// The value check and the query check are independent ifs, so a pattern reporting both
        /// runs both. The level check always runs last.
        /// </summary>
        public Exceptions Validate(ApprovalPattern pattern)
        {
            Exceptions exceptions = new Exceptions();

            if (pattern.IsByRangeValues())
                exceptions.AllExceptions.AddRange(ValidateValues().AllExceptions);

            if (pattern.IsByQuery())
                exceptions.AllExceptions.AddRange(ValidateQuery().AllExceptions);

            exceptions.AllExceptions.AddRange(ValidateLevels().AllExceptions);

            return exceptions;
        }
        private Exceptions ValidateQuery()
        {
            var exceptions = new Exceptions();
           
            // Description is required only on this query path; the value path never checks it.
            if (string.IsNullOrEmpty(Description))
                exceptions.Add(new ContractOneException(MessageSystem.FlowDescription));
            
            if (string.IsNullOrEmpty(Query))
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.NoQuery)));

            return exceptions;
        }
        private Exceptions ValidateLevels()
        {
            var exceptions = new Exceptions();

            // An empty level list is an error only for the INTELIGENTE type. Any other type with
            // no levels passes, because the ForEach over an empty list adds nothing.
            if (!this.ApprovalLevels.Any() && ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.INTELIGENTE)
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.MinSequences)));
            }
            else
                this.ApprovalLevels.ForEach(level =>
                {
                    exceptions.AllExceptions.AddRange(level.Validate().AllExceptions);
                });
             
            return exceptions;
        }

        /// <summary>
        /// Copies the range Id into each level's RangeId. Run it only once Id holds the range's
        /// final value, or the levels keep a stale or zero key.
        /// </summary>
        public void SetKey()
        {
            ApprovalLevels.ForEach(line =>
            {
                line.RangeId = Id;
            });
        }

        /// <summary>
        /// Validating has a side effect: when AnyValue is set, InitialValue and EndValue are
        /// overwritten with 0. When it is not set, both bounds are checked and both errors can
        /// appear together.
        /// </summary>
        private Exceptions ValidateValues()
        {
            var exceptions = new Exceptions();

            if (!IsAnyValue())
            {
                exceptions.AllExceptions.AddRange(CheckInicialValue().AllExceptions);
                exceptions.AllExceptions.AddRange(CheckFinalValue().AllExceptions);
            }
            else
            {
                InitialValue = 0.00m;
                EndValue = 0.00m;
            }

            return exceptions;
        }

        /// <summary>
        /// Any positive AnyValue counts as true. For example, 1 and 5 both mean any value, while 0
        /// or a negative number means a value band.
        /// </summary>
        public bool IsAnyValue()
        {
            return AnyValue > 0;
        }

        internal bool isAnyValue()
        {
         return AnyValue > 0;
        }

        public Exceptions CheckInicialValue()
        {
            var exceptions = new Exceptions();

            // The lowest accepted start is 0.01. For example, 0.00 or 0.005 adds the not-informed
            // error.
            if(InitialValue < 0.01m)
            {
                exceptions.Add(new ContractOneException(MessageSystem.InitialValueNotInformed));
            }
            
            return exceptions;
        }

        public Exceptions CheckFinalValue()
        {
            var exceptions = new Exceptions();

            // The band must be strictly increasing. For example, InitialValue 100 with EndValue
            // 100 adds the error, while EndValue 100.01 passes.
            if (EndValue <= InitialValue)
                exceptions.Add(new ContractOneException(MessageSystem.EndValueCantBeLessThanInitValue));

            return exceptions;
        }


        /// <summary>
        /// Both decision helpers compare ApprovalRangeTypeId with an ApprovalRangeDecisionEnum
        /// member as an integer through ToInt.
        /// </summary>
        public bool RangeDeciosionIsToFlow()
        {
            return ApprovalRangeTypeId == ApprovalRangeDecisionEnum.APROVACAO_EM_FLUXO.ToInt();
        }

        public bool RangeDeciosionIsToApproved()
        {
            return ApprovalRangeTypeId == ApprovalRangeDecisionEnum.APROVAR_E_FINALIZAR.ToInt();
        }
    }
}
