using System;

namespace GCloud
{
	/// <summary>
	/// Sends a request to the game's server and reads its GCloudResponse: the answer on success,
	/// else the error code and the error text the server reports.
	/// </summary>
	public static class GCloudClient
	{
		public static void Send<T>(GCloudRequest request, Action<T> onSuccess, Action<int, string> onError) where T : GCloudResponse
		{
			GCloudResponse response;
			int code = GCloudServer.Handle(request, out response);
			if (code == GCloudErrorCode.SUCCESS)
			{
				onSuccess((T)response);
			}
			else
			{
				onError(code, response.error);
			}
		}
	}
}
