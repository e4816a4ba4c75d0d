/*
 * Declares a request type with no members beyond those inherited from GCloudRequest.
 */
namespace GCloud
{
	public class GetWarSessionInfoRequest : GCloudRequest
	{
	}
}
