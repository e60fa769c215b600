namespace ContractOne.Domain.Approvals;

public static class ApprovalPlaceExtensions
{
    /// <summary>
    /// Every place except purchase requests is approved by value ranges.
    /// </summary>
    public static bool HaveRange(this ApprovalPlaceEnum place)
    {
        return place != ApprovalPlaceEnum.RequestPurchase;
    }
}
