/*
 * Six info kinds: two normal variants at 0 and 1, then four fragment kinds at 2 to 5.
 */
#region TypeInfo

public enum TypeInfo
{
    INFO_NORMAL_NOT_QUANTITY,
    INFO_NORMAL,
    INFO_FRAG_SHIP,
    INFO_FRAG_AE,
    INFO_FRAG_SE,
    INFO_FRAG_SATELLITE
}

#endregion
