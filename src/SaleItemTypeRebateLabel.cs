namespace GaldaRex.MidariaPos
{
	/// <summary>
	/// Same member names as SaleItemTypeSaleChannel, but the two types don't convert implicitly.
	/// </summary>
	public enum SaleItemTypeRebateLabel
	{
		CompanyOwned,
		DealerOwned,
		ThirdPartyOwned
	}
}
