/// <summary>The wrecks a battleship leaves when it dies.</summary>
public enum TypeBattleBreak
{
    Battle_MiniBoss
}
