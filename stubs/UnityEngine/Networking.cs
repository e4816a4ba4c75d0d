// Stand-in for UnityEngine.Networking: the namespace FlagLoader imports; it calls none of its members.
namespace UnityEngine.Networking
{
}
