namespace SkyForce
{
    /// <summary>The explosion effects the pool spawns.</summary>
    public enum TypeEffectExploision
    {
        EffectE_xploision_Enemy_Sky1,
        EffectE_xploision_Enemy_Sky2,
        EffectE_xploision_Enemy_Sky3,
        EffectE_xploision_Enemy_Water3,
        EffectE_xploision_Rocket
    }
}
