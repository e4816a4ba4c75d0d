/*
 * Holds one sale event's settings and turns its start and end strings into DateTime values, parsed
 * again on every read.
 */
using System;
using System.Globalization;

public class DataEventSale
{
    public bool   isSale;
    public int    minLevelShow;
    public int    percentSaleOff;
    public int    typeShip;
    public string startDate;
    public string endDate;

    /// <summary>
    /// Throws unless the text matches this pattern exactly.
    /// </summary>
    public DateTime GetStartDate => DateTime.ParseExact(startDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);

    public DateTime GetEndDate => DateTime.ParseExact(endDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
}
