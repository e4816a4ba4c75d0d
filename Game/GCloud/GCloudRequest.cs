namespace GCloud
{
	/// <summary>
	/// Base for requests to the game's server; each request type names what it asks for.
	/// </summary>
	public abstract class GCloudRequest
	{
	}
}
