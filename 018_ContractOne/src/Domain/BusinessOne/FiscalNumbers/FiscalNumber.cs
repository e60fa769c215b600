/*
 * Plain data holder for a numbering series: object code, sequence, initial, next and last numbers,
 * model and flag values. It has no logic, so nothing here keeps NextNum between InitialNum and
 * LastNum.
 */
namespace ContractOne.Domain.BusinessOne.FiscalNumbers
{
    public class FiscalNumber
    {
        public int ObjectCode { get; set; }
        public int SeqCode { get; set; }
        public string SeqName { get; set; }
        public int InitialNum { get; set; }
        public int NextNum { get; set; }
        public int LastNum { get; set; }
        public int SeriesStr { get; set; }
        public int Model { get; set; }
        public string Locked { get; set; }
        public int EnvTypeNFe { get; set; }
        public string IsDigital { get; set; }

    }
}
