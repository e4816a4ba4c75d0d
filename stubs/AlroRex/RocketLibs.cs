// Stand-in for the maker's Unity libraries (Rocket.Libs.Unity): the namespace the in-app product
// imports; it calls none of its members.
namespace Rocket.Libs.Unity
{
}
