// Stand-in for the maker's SDK cross-promotion ads (CrossPromotionAds): the data assets import its
// static members and call none of them yet.
public class CrossPromotionAds
{
}
