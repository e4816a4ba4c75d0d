// Stand-in for the maker's SDK analytics (AlroRex.Sdk.Analytics): the namespace the PvP start popup
// imports; it calls none of its members.
namespace AlroRex.Sdk.Analytics
{
}
