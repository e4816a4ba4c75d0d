using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared helpers of the game's scripts.
/// </summary>
public class Helper
{
    /// <summary>
    /// The button plays the click sound, then runs the action.
    /// </summary>
    public static void AddListenerWithSound(Button button, Action action)
    {
        button.onClick.AddListener(() =>
        {
            Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
            action();
        });
    }

    /// <summary>
    /// True when the stored time is of an earlier day than now, or there is none.
    /// </summary>
    public static bool CheckNewDay(string time)
    {
        DateTime last;
        if (!DateTime.TryParse(time, out last))
        {
            return true;
        }
        return last.Date < DateTime.Now.Date;
    }

    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }

    /// <summary>
    /// Runs the action after delay seconds through a tween, with no coroutine.
    /// </summary>
    public static void StartActionNotUseCorutines(Action action, float delay)
    {
        float t = 0;
        DOTween.To(() => t, x => t = x, 1f, delay).OnComplete(() => action());
    }

    /// <summary>
    /// Waits seconds of real time, whatever the time scale.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
    }

    /// <summary>
    /// True when the point is inside the screen's sides.
    /// </summary>
    public static bool CheckPosInScreen(Vector3 pos)
    {
        GameManager gameManager = Singleton<GameManager>.Instance;
        return pos.x >= gameManager.tranSideLeft.position.x && pos.x <= gameManager.tranSideRight.position.x
            && pos.y >= gameManager.tranSideBottom.position.y && pos.y <= gameManager.tranSideTop.position.y;
    }

    /// <summary>
    /// Diamonds a satellite skill at lvlSkill needs for the next level, from the satellite data.
    /// </summary>
    public static int GetDiamondUpgradeSatellite(int lvlSkill)
    {
        return Singleton<GameManager>.Instance.satelliteData.upgradeData.diamondUpgradeSkill[lvlSkill];
    }

    /// <summary>
    /// Seconds left until the daily reset at midnight, local time.
    /// </summary>
    public static float TotalTimeReset()
    {
        var now = DateTime.Now;
        return (float)(now.Date.AddDays(1) - now).TotalSeconds;
    }

    /// <summary>
    /// Starts a new day of ship fragments: the count received today goes back to zero.
    /// </summary>
    public static void ResetReceiveFragShip()
    {
        UnityEngine.PlayerPrefs.SetInt("receive_frag_ship", 0);
    }

    public static string FormatTime(int hours, int minutes, int seconds)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }

    // The enemies' sounds and the gun's animator trigger.
    public const string Sound_Enemy_Explosion = "enemy-explosion";
    public const string Sound_Battle_Explosion = "battle-explosion";
    public const string gun = "gun";

    // The war's configuration as the server's remote config gives it
    public static WarConfig WarConfig = new WarConfig();

    // Gifts, online reward, game events:
    /// <summary>
    /// Runs the action, then again every interval seconds (every frame with 0), until isStop is
    /// true; then runs onStop.
    /// </summary>
    public static IEnumerator StartThread(Action action, Func<bool> isStop, Action onStop = null, float interval = 0f)
    {
        while (!isStop())
        {
            action();
            if (interval > 0f)
            {
                yield return new WaitForSeconds(interval);
            }
            else
            {
                yield return null;
            }
        }
        if (onStop != null)
        {
            onStop();
        }
    }

    /// <summary>
    /// Runs the action once the condition is true.
    /// </summary>
    public static IEnumerator StartAction(Action action, Func<bool> condition)
    {
        yield return new WaitUntil(condition);
        action();
    }

    /// <summary>
    /// After delay seconds, an icon of the item flies from one point to the other in half a second.
    /// </summary>
    public static IEnumerator RunAniMoveItem(SkyForce.TypeMoveItem type, Vector3 from, Vector3 to, float delay)
    {
        yield return new WaitForSeconds(delay);
        var item = new GameObject("MoveItem" + type);
        item.transform.position = from;
        DOTween.To(() => item.transform.position, x => item.transform.position = x, to, 0.5f)
            .OnComplete(() => UnityEngine.Object.Destroy(item));
    }

    // Chests
    /// <summary>
    /// A chest's price in diamonds from its base price.
    /// </summary>
    public static int GetPriceChest(int price)
    {
        return price;
    }

    /// <summary>
    /// count different numbers from min (inclusive) to max (exclusive), in random order.
    /// </summary>
    public static System.Collections.Generic.List<int> GenerateRandom(int count, int min, int max)
    {
        var list = new System.Collections.Generic.List<int>();
        for (int i = min; i < max; i++)
        {
            list.Add(i);
        }
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            int tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
        return list.GetRange(0, count);
    }

    /// <summary>
    /// Seconds from a saved time (DateTime.ToString) until now.
    /// </summary>
    public static float GetSeconds(string time)
    {
        return (float)(DateTime.Now - DateTime.Parse(time)).TotalSeconds;
    }

    public static string FormatTimeIgnorSecond(int hours, int minutes, bool isShort)
    {
        return string.Format("{0}h {1:00}m", hours, minutes);
    }

    public static string FormatTime(int minutes, int seconds, bool isShort)
    {
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    /// <summary>
    /// Gives the player a reward: the profile holds quantity more of the item.
    /// </summary>
    public static void SaveGift(GiftCodeType type, int quantity)
    {
        PlayerPrefs.SetInt("gift_" + type, PlayerPrefs.GetInt("gift_" + type, 0) + quantity);
    }

    /// <summary>
    /// The info popup's item for a reward of the same name (GEAR, NUT, GAS); NONE for the others.
    /// </summary>
    public static TypeTitleInfo GetTypeItem(GiftCodeType type)
    {
        TypeTitleInfo info;
        return Enum.TryParse(type.ToString(), out info) ? info : TypeTitleInfo.NONE;
    }

    // The text each sticker is sent as, in SkyForce.IconChat's order.
    public static readonly System.Collections.Generic.List<string> listIconChat = new System.Collections.Generic.List<string>
    {
        ":hello:", ":laugh:", ":angry:", ":cry:"
    };

    // Delayed actions and turning toward a direction.
    /// <summary>
    /// Runs the action after delay seconds.
    /// </summary>
    public static IEnumerator StartAction(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    // The crab's animator parameters.
    public const string Boss_Body_Move = "Boss_Body_Move";
    public const string Boss_Body_Attack = "Boss_Body_Attack";
    public const string Boss_Bullle_Attack = "Boss_Bullle_Attack";
    public const string Boss_Pincer_Spawn = "Boss_Pincer_Spawn";

    /// <summary>
    /// Turns the object toward the direction's angle plus deltaAngle degrees, at most speed degrees
    /// a second.
    /// </summary>
    public static void LookAtToDirectionAngleDetal(Vector3 direction, GameObject obj, float deltaAngle, float speed)
    {
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + deltaAngle;
        obj.transform.rotation = Quaternion.RotateTowards(obj.transform.rotation, Quaternion.Euler(0f, 0f, angle), speed * Time.deltaTime);
    }
}
