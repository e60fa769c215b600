/*
 * Plain data holder that pairs each of five cost center codes, OcrCode through OcrCode5, with its
 * name. It has no logic or validation.
 */
namespace ContractOne.DI.Sbo.CenterCostsCodes
{
    public class CenterCostsCodeDTO
    {
        public string OcrCode { get; set; }
        public string OcrCodeName { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode2Name { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode3Name { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode4Name { get; set; }
        public string OcrCode5 { get; set; }
        public string OcrCode5Name { get; set; }
    }
}
