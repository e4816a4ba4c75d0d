/// <summary>
/// Three show outcomes: Failed at 0, Skipped at 1 and Finished at 2.
/// </summary>
public enum ShowResult
{
	Failed,
	Skipped,
	Finished
}
