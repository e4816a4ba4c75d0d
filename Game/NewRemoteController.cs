/*
 * Serializable data holders for sale offers and sale icons. Both sale configs store their start
 * and end times as strings and parse them on every property read with one fixed format and the
 * invariant culture, so a string in any other layout throws FormatException. CheckShowSale pairs a
 * show flag with a numeric sale kind, and IconBigSale groups four sprites.
 */
using System.Globalization;
using System;
using UnityEngine;
using Firebase.RemoteConfig;
using Newtonsoft.Json;
[Serializable]
public class SaleDiamondConfig {
    public int minLevelShow;
    public int percentSaleOff; // 0 , 10, 20 , 30
    public int diamond;
    public string startDate;
    public string endDate;

    /// <summary>
    /// Nothing is cached, so each read parses startDate again.
    /// </summary>
    public DateTime GetStartDate
    {
        get
        {
            return DateTime.ParseExact(startDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public DateTime GetEndDate
    {
        get
        {
            return DateTime.ParseExact(endDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
[Serializable]
public class SaleShipConfig
{
    public int minLevelShow;
    public int percentSaleOff; // 0 , 10, 20 , 30
    public int type; // type ship1, ship2 ,ship 3
    public int quantity;
    public string startDate;
    public string endDate;
    /// <summary>
    /// A null startDate makes ParseExact throw ArgumentNullException, and the same holds for
    /// endDate below.
    /// </summary>
    public DateTime GetStartDate
    {
        get
        {
            return DateTime.ParseExact(startDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public DateTime GetEndDate
    {
        get
        {
            return DateTime.ParseExact(endDate, "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
[Serializable]
public class CheckShowSale 
{
    public bool isShow;
    public int typeSale; // 0 none, 1 ship , 2 diamond , 3 notruse , 4 bundle attack , 5, bundle heal  , 6 mega attack ,7 bundle megaheal
}
[Serializable]
public class IconBigSale 
{
    public Sprite bg;
    public Sprite icon;
    public Sprite bgIconMainMenu;
    public Sprite iconMainMenu;
}
