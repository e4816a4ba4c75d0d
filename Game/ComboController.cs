/// <summary>
/// The kill combo of a level: while checking, each kill adds to the combo count.
/// </summary>
public class ComboController
{
    public bool isCheckCombo;
    public int numberEnemyDie;

    public void SetCheckCombo(bool isCheck)
    {
        isCheckCombo = isCheck;
    }

    public void SetNumberEnemyDie(int number)
    {
        if (isCheckCombo)
        {
            numberEnemyDie += number;
        }
    }
}
