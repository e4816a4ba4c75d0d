// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions): the namespace the PvP match canvas
// imports; it calls none of its members.
namespace UnityEngine.UI.Extensions
{
}
