/*
 * Void callback signature that receives a single PlayFabError argument.
 */
namespace PlayFab
{
	public delegate void ErrorCallback(PlayFabError error);
}
