using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a 1v1 match in the gameplay scene when a PvP room is joined: shows the match canvas,
/// sends the local pilot's HP and score through the room's stream, shows the opponent's, its
/// faces, and the result (a pilot down or leaving mid-match loses; at time up the higher score, then
/// HP). The one whose match ends first tells the other, who then ends it by the same rule.
/// </summary>
[Singleton("PvpIngameController", false)]
public class PvpIngameController : Singleton<PvpIngameController>, IPunObservable
{
    public const byte EvEmotionFace = 1, EvEndMatch = 2;

    [SerializeField] private Text txtResult;
    [SerializeField] private float sendInterval = 0.1f;

    private ClientRoom room;
    private PVP_CanvasIngame1vs1 canvas;
    private ShipController ship;
    private GameController game;
    private float timeLeft, timeSend;
    private int lastSecond;
    private bool isOver;

    private void Start()
    {
        room = ClientRoom.getCurrentRoom();
        if (room == null)
        {
            return;
        }
        ship = FindObjectOfType<ShipController>();
        game = FindObjectOfType<GameController>();
        canvas = PVP_CanvasIngame1vs1.Instance;
        canvas.Show(true);
        canvas.Init();
        canvas.ActiveNotiWaiting(!room.isOpponentJoined);
        timeLeft = ServerConfig.PvpConfig.timePlayPvp;
    }

    private void Update()
    {
        if (room == null || isOver)
        {
            return;
        }
        var infos = room.PlayerManager.GetPlayerInfos();
        foreach (var e in room.Poll(this))
        {
            if (e.Item2 == PhotonNetwork.EvJoin)
            {
                canvas.opponent.gameObject.SetActive(true);
                canvas.opponent.setPlayerInfo(infos[1], true);
                canvas.ActiveNotiWaiting(false);
            }
            else if (e.Item2 == EvEmotionFace)
            {
                canvas.RunEmotionFaceOpponent(1, int.Parse(e.Item3));
            }
            else if (e.Item2 == EvEndMatch)
            {
                // The opponent's match has ended: this one ends now by the rule below; its leave decides nothing.
                timeLeft = 0;
            }
            else if (e.Item2 == PhotonNetwork.EvLeave && timeLeft > 0)
            {
                EndMatch(true);
                return;
            }
        }

        float hp = ship != null ? Mathf.Max(ship.currentHp, 0) / ship.maxHp : infos[0].hp;
        if (hp != infos[0].hp)
        {
            infos[0].hp = hp;
            canvas.OnHpChange(0, hp);
        }

        int score = game != null ? game.data.score.Value : infos[0].score;
        if (score != infos[0].score)
        {
            infos[0].score = score;
            canvas.OnScoreChange(0, score);
        }

        timeSend -= Time.deltaTime;
        if (timeSend <= 0)
        {
            timeSend = sendInterval;
            room.SendView(this);
        }

        if (!room.isOpponentJoined)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        canvas.UpdateUiTime(string.Format("{0:00}:{1:00}", (int)Mathf.Max(timeLeft, 0) / 60, (int)Mathf.Max(timeLeft, 0) % 60));
        int second = Mathf.CeilToInt(timeLeft);
        if (second != lastSecond && second > 0)
        {
            // The last ten seconds count down on the canvas, and the clock pulses from then on.
            lastSecond = second;
            if (second == 10) canvas.RunAniWarningTimeUp();
            canvas.UpdateUiTimeWarning(second);
        }
        if (infos[0].hp <= 0 || infos[1].hp <= 0 || timeLeft <= 0)
        {
            room.SendView(this);
            // A pilot down loses; at time up the higher score wins, then the higher HP.
            int delta = room.PlayerManager.GetDeltaScore(0, 1);
            EndMatch(infos[0].hp > 0 && (infos[1].hp <= 0 || delta > 0 || (delta == 0 && infos[0].hp > infos[1].hp)));
        }
    }

    /// <summary>The match canvas outlives the scene; it hides when the match's scene ends.</summary>
    private void OnDestroy()
    {
        if (canvas != null)
        {
            canvas.Show(false);
        }
    }

    private void EndMatch(bool isWin)
    {
        isOver = true;
        txtResult.text = isWin ? Localization.Get("lb_victory") : LocalizePvp.failed;
        txtResult.gameObject.SetActive(true);
        Debug.Log("PvP: " + txtResult.text);
        room.RaiseEvent(EvEndMatch, "");
        room.Leave();
    }

    public void SendEmotionFace(int id)
    {
        room.RaiseEvent(EvEmotionFace, id.ToString());
    }

    /// <summary>Writes the local pilot's HP and score; reads the opponent's.</summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        var infos = room.PlayerManager.GetPlayerInfos();
        if (stream.IsWriting)
        {
            stream.SendNext(infos[0].hp);
            stream.SendNext(infos[0].score);
        }
        else
        {
            infos[1].hp = float.Parse((string)stream.ReceiveNext(), CultureInfo.InvariantCulture);
            infos[1].score = int.Parse((string)stream.ReceiveNext());
            canvas.OnHpChange(1, infos[1].hp);
            canvas.OnScoreChange(1, infos[1].score);
        }
    }
}
