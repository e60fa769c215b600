/*
 * Describes a distribution release type, storing each classification as an int and exposing a
 * matching enum property that casts to and from it. Each enum view shares its int backing, so
 * setting either one changes the other. BaseReleaseTypeEnum is reached through the static import.
 */
using static ContractOne.DI.DistributionInvestors.ReleaseTypes.BaseReleaseType;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public class DistributionReleaseType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Inactive { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Casting an int that has no matching member gives an unnamed enum value instead of an
        /// error, so stored numbers outside the enum still pass through.
        /// </summary>
        public ReleaseTypeEnum TypeEnum
        {
            get { return (ReleaseTypeEnum)Type; }
            set { Type = (int)value; }
        }
        public int SubType { get; set; }
        public ReleaseSubTypeEnum SubTypeEnum
        {
            get { return (ReleaseSubTypeEnum)SubType; }
            set { SubType = (int)value; }
        }
        public decimal CalcPercent { get; set; }
        public int CalcMethod { get; set; }
        public ReleaseCalcMethodEnum CalcMethodEnum
        {
            get { return (ReleaseCalcMethodEnum)CalcMethod; }
            set { CalcMethod = (int)value; }
        }
        public int CalcOrigin { get; set; }
        /// <summary>
        /// Reads CalcOrigin as a BaseReleaseTypeEnum; a CalcOrigin of 0 maps to None.
        /// </summary>
        public BaseReleaseTypeEnum CalcOriginEnum
        {
            get { return (BaseReleaseTypeEnum)CalcOrigin; }
            set { CalcOrigin = (int)value; }
        }
        public int ValueOrigin { get; set; }
        public ReleaseValueOriginEnum ValueOriginEnum
        {
            get { return (ReleaseValueOriginEnum)ValueOrigin; }
            set { ValueOrigin = (int)value; }
        }
        public string ItemCode { get; set; }
        public int UsageCode { get; set; }
        public string WithholdingTax { get; set; }
        public bool System { get; set; }
    }
}
