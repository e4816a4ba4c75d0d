// Stand-in for the maker's SDK achievement tracker (AchieveFollow): the data assets import its
// static members and call none of them yet.
public class AchieveFollow
{
}
