// Stand-in for GCloud's server, the game's own server (not to be had): it answers requests
// locally from what the host or a test gives. The war session is WarSession; with none given the
// session-info request fails with GCloudErrorCode.UNKNOW_ERROR.
namespace GCloud
{
	public static class GCloudServer
	{
		public static WarSessionInfo WarSession;

		/// <summary>Answers the request; returns its GCloudErrorCode.</summary>
		public static int Handle(GCloudRequest request, out GCloudResponse response)
		{
			// GetWarSessionInfoRequest is the only request the game sends.
			if (WarSession == null)
			{
				response = new GetWarSessionInfoResponse { error = "no war session" };
				return GCloudErrorCode.UNKNOW_ERROR;
			}
			response = new GetWarSessionInfoResponse { info = WarSession };
			return GCloudErrorCode.SUCCESS;
		}
	}
}
