/*
 * Read-only contract exposing a success flag alongside a PlayFabError object.
 */
using PlayFab;

public interface IPlayFabEvent
{
	bool IsSuccess { get; }

	PlayFabError Error { get; }
}
