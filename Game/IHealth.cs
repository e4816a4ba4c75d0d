/// <summary>
/// What a hit can hurt: an enemy or a part takes the damage of a beam or bullet.
/// </summary>
public interface IHealth
{
    void HP(float atk, bool _isDamagePerSecond = false, object obj = null);
}
