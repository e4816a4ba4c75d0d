/*
 * Once the hits fed to GetDamage add up to info, the ship becomes imperishable for timeInvincible
 * seconds and an explosion hits every nearby enemy, followed by numFX more pulses. The base class
 * then blocks new triggers for timeDelay seconds. UpdateSkill must run every frame: it drives the
 * base rest timer through ActiveSkill and also times the pulses and the invincibility.
 */
using SkyForce;
using UnityEngine;

public class InfoPassiveSkill_Counterstrike_Invincible_DestroyEnemy : InfoPassiveSkill_Counterstrike_Delay
{
    #region

    private float damage_taking;
    private bool isActivePassiveSkill_Counterstrike;

    private float tmpTime;
    private float tmpFX;
    private int tmpNumFX;

    private float timeInvincible = 3f;
    private float distanceColision = 7f;

    private int numFX = 1;

    #endregion

    protected override void SetupSkill()
    {
        base.SetupSkill();

        damage_taking = 0;
        isActivePassiveSkill_Counterstrike = false;

        // The rest is counted from the trigger, alongside the 3 seconds of invincibility, so the
        // skill can fire again about half a second after invincibility ends.
        timeDelay = 3.5f;
    }

    public void GetDamage(float _damage_taking)
    {
        if (!isActivePassiveSkill_Counterstrike && info > 0 && _damage_taking > 0 && !isDelay)
        {
            damage_taking += _damage_taking;
            // Reaching the threshold resets the counter, so extra damage beyond info is not
            // carried over.
            if (damage_taking >= info)
            {
                isDelay = true;
                isActivePassiveSkill_Counterstrike = true;
                ship.parameterShip.isImperishable = true;
                damage_taking = 0;
                // tmpTime times only the invincibility; the base class counts the rest separately.
                tmpTime = 0;

                CheckCollision();

                tmpNumFX = 0;
            }
        }
    }

    /// <summary>
    /// Each pulse hits every enemy within distanceColision for double ship damage, plus an
    /// explosion effect at the ship.
    /// </summary>
    private void CheckCollision()
    {
        GameController.Instance.poolController.SpawnFXExloision(transform.position,
            TypeEffectExploision.EffectE_xploision_Rocket);

        for (int i = 0; i < GameController.Instance.listEnemy.Count; i++)
        {
            float distance = Vector3.Distance(transform.position, GameController.Instance.listEnemy[i].transform.position);
            if (distance <= distanceColision)
            {
                // For example, with a ship damage of 50, each enemy within 7 units takes 100.
                GameController.Instance.listEnemy[i].CollisionBomb(ship.Damage * 2);
            }
        }
    }

    public void UpdateSkill()
    {
        // Advances the base rest timer every frame, including while invincibility is running.
        ActiveSkill();

        if (isActivePassiveSkill_Counterstrike)
        {
            tmpTime += Time.deltaTime;

            // numFX extra pulses fire at 0.5 second spacing after the first; tmpFX is not reset on
            // activation.
            if (tmpNumFX < numFX)
            {
                tmpFX += Time.deltaTime;
                if (tmpFX >= 0.5f)
                {
                    CheckCollision();
                    tmpFX = 0;
                    tmpNumFX++;
                }
            }

            if (tmpTime >= timeInvincible)
            {
                isActivePassiveSkill_Counterstrike = false;
                ship.parameterShip.isImperishable = false;
                tmpTime = 0;
            }
        }
    }
}
