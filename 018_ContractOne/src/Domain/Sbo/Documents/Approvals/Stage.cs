/*
 * Describes an approval stage by WstCode and name, with nullable MaxReqr and MaxRejReqr values.
 */
namespace ContractOne.Domain.Sbo.Documents.Approvals;

public class Stage
{
    public int WstCode { get; set; }
    public string Name { get; set; }
    public string Remarks { get; set; }
    public short? MaxReqr { get; set; }
    public short? UserSign { get; set; }
    public short? MaxRejReqr { get; set; }
}
