namespace GaldaRex.MidariaPos
{
	/// <summary>
	/// Same member names as SaleItemTypeRebateLabel, but the two types don't convert implicitly.
	/// </summary>
	public enum SaleItemTypeSaleChannel
	{
		CompanyOwned,
		DealerOwned,
		ThirdPartyOwned
	}
}
