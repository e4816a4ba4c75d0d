/// <summary>
/// Contract with one method that receives a PhotonStream and a PhotonMessageInfo for serializing
/// view state.
/// </summary>
public interface IPunObservable
{
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
