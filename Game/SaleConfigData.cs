/// <summary>
/// Holds a sale's settings; the two getters parse startDate and endDate with the fixed pattern
/// "yyyy/MM/dd HH:mm:ss" under invariant culture on every read.
/// </summary>
public class SaleConfigData
{
	public int minLevelShow;
	
	public int percentSaleOff;

	public int diamond;

	public string startDate;

	public string endDate;

	public System.DateTime GetStartDate
	{
		get { return System.DateTime.ParseExact(startDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
	}

	public System.DateTime GetEndDate
	{
		get { return System.DateTime.ParseExact(endDate, "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
	}
}
