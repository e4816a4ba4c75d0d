// Stand-in for Unity's Animator: a component enabled and disabled like any Behaviour (no clips
// are called yet).
namespace UnityEngine
{
    public class Animator : Behaviour { }
}
