/*
 * Four gizmo shapes, wire and solid sphere then wire and solid cube, valued 0 to 3.
 */
namespace ExitGames.Client.GUI
{
	public enum GizmoType
	{
		WireSphere,
		Sphere,
		WireCube,
		Cube
	}
}
