// The namespace the crab's files import: they reach GameController and GameManager through
// Singleton<T>.Instance (global), and call nothing else from it.
namespace SkyForce.Singleton
{
}
