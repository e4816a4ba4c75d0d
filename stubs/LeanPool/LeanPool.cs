// Stand-in for Lean Pool (Lean.Pool): the namespace the hangar rows name; they call none of its
// members yet.
namespace Lean.Pool
{
}
