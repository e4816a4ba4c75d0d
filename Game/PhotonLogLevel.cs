/// <summary>
/// Three log verbosity levels, from ErrorsOnly at 0 up to Full at 2.
/// </summary>
public enum PhotonLogLevel
{
	ErrorsOnly,
	Informational,
	Full
}
