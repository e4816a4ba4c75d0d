namespace GCloud
{
	/// <summary>
	/// The server's answer to GetWarSessionInfoRequest: the current war session.
	/// </summary>
	public class GetWarSessionInfoResponse : GCloudResponse
	{
		public WarSessionInfo info;
	}
}
