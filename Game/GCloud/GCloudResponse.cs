/*
 * Abstract base for GCloud responses, giving every derived response an error string.
 */
namespace GCloud
{
	public abstract class GCloudResponse
	{
		public string error;
	}
}
