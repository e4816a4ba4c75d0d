/*
 * Drives the heads-up display of a one-versus-one PVP match. Init pairs the local panel (slot 0)
 * and the opponent panel (slot 1) with the room's player infos, and later per-slot events for
 * score, HP, items and shields are routed to the matching panel. Score changes also rebalance both
 * score bars and the score particles from the gap between the players. It also runs the timer
 * texts with looping scale tweens and an emotion chat whose picks show locally for two seconds and
 * are sent through PvpIngameController. Init must run before OnScoreChange, which reads the room
 * that Init stores.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using System;
using DG.Tweening;
using UniRx;
using SkyForce;


[Singleton("Pvp/PVP_CanvasIngame1vs1")]
public class PVP_CanvasIngame1vs1 : SingletonUICanvas<PVP_CanvasIngame1vs1>
{

	public PVPPlayer1vs1 player;
	public PVPPlayer1vs1 opponent;
	public Button exitButton;

	private ClientRoom clientRoom;
	private int ScoreBarWidth = 564;

	[SerializeField]
	private ParticleSystem fxScore;

	[SerializeField]
	private Text txtTime;

	[SerializeField]
	private Button btnChat;
	[SerializeField]
	private GameObject objContainChat;

	[SerializeField]
	private Image imgMineFace;
	[SerializeField]
	private Image imgOppenentFace;

	[SerializeField]
	private GameObject objMineFace;
	[SerializeField]
	private GameObject objOppenentFace;

	[SerializeField]
	private System.Collections.Generic.List<Sprite> listSprEmotionsFace;

	[SerializeField]
	private System.Collections.Generic.List<Button> listBtnClickIconEmotions;

	[SerializeField]
	private GameObject objOpenChat, objCloseChat;

	[SerializeField]
	private RectTransform transBtnChat, transContainEmotions;

	private bool isOpenChat = false;

	[SerializeField]
	private GameObject txtWaitingOtherPlayer;

	/// <summary>
	/// v3Target is the size that the pulse and pop tweens grow to; v3Scale is the larger size used
	/// for the time-up animation.
	/// </summary>
	Vector3 v3Target = new Vector3(1.2f, 1.2f, 1.0f);
	Vector3 v3Scale = new Vector3(1.4f, 1.4f, 1.0f);

	[SerializeField]
	private Text txtTimeWarning;

	private Tweener tweenScale;

	private void Start()
	{
		btnChat.onClick.AddListener(OnClickBtnChat);

		for (int i = 0; i < listBtnClickIconEmotions.Count; i++)
		{
			// Each listener gets its own copy of the index; capturing i itself would give every
			// button the final value, Count.
			var index = i;
			listBtnClickIconEmotions[i].onClick.AddListener(() => OnClickBtnIconEmotions(index));
		}
	}

	public void Init()
	{
		fxScore.gameObject.SetActive(true);

		clientRoom = ClientRoom.getCurrentRoom();
		if (clientRoom != null)
		{

			// Slot 0 is the local player, whose ship type is taken from the war lobby or the
			// profile before the info goes to the panel.
			PlayerInfo[] playerInfos = clientRoom.PlayerManager.GetPlayerInfos();
			if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.PVP_War)
			{
				playerInfos[0].shipType = (TypeAircraft)(byte)War_Lobby.currentShipType;
			}
			else
			{
				playerInfos[0].shipType = (TypeAircraft)(byte)(Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect());
			}
			player.setPlayerInfo(playerInfos[0], false);
			opponent.setPlayerInfo(playerInfos[1], true);
			// Both bars start even at half the width.
			player.setScoreBar(0.5f);
			opponent.setScoreBar(0.5f);

		}
		else
		{
			player.gameObject.SetActive(false);
			opponent.gameObject.SetActive(false);
		}

		objContainChat.SetActive(false);
		isOpenChat = false;
		objMineFace.SetActive(false);
		objOppenentFace.SetActive(false);
		objOpenChat.SetActive(true);
		objCloseChat.SetActive(false);

		SetPosBtnChat(Singleton<GameManager>.Instance.profileUser.GetPositionSkill());

		txtTimeWarning.text = string.Empty;

	}

	public void OnScoreChange(byte pos, int score)
	{
		// Only positive scores are passed to a panel, but the bars below are still recomputed from
		// the room.
		if (pos == 0)
		{
			if (score > 0)
			{
				player.setScore(score);
			}
		}
		else if (pos == 1)
		{
			if (score > 0)
			{
				opponent.setScore(score);
			}
		}
		// A positive delta is treated as the local player leading and a negative one as the
		// opponent leading.
		var deltaScore = clientRoom.PlayerManager.GetDeltaScore(0, 1);

		if (deltaScore > 0)
		{
			// The bar grows with the base-5000 log of the gap: a gap of 1 gives 0.5, 5 gives about
			// 0.576, and 5000 gives 0.9 against 0.1 for the opponent. Larger gaps go past 0.9.
			var scaleBar = 0.5 + 0.4 * Math.Log((double)deltaScore, (double)5000f);
			player.setScoreBar((float)scaleBar);
			opponent.setScoreBar((float)(1 - scaleBar));
			fxScore.startColor = Color.blue;
			// The particle size uses the same log, so it goes from 1 at a gap of 1 to 4 at a gap
			// of 5000.
			fxScore.startSize = 1f + 3f * (float)Math.Log((double)deltaScore, (double)5000f);
			player.SetLightActive(true);
			opponent.SetLightActive(false);
		}
		else if (deltaScore < 0)
		{
			// This mirrors the leading case with the gap made positive, so the opponent's bar
			// grows instead.
			var scaleBar = 0.5 - 0.4 * Math.Log(-(double)deltaScore, (double)5000f);
			player.setScoreBar((float)scaleBar);
			opponent.setScoreBar((float)(1 - scaleBar));
			fxScore.startColor = Color.red;
			fxScore.startSize = 1f + 3f * (float)Math.Log(-(double)deltaScore, (double)5000f);
			player.SetLightActive(false);
			opponent.SetLightActive(true);
		}
		else
		{
			// On a tie, only the bars reset; the particle color, size and lights keep their last
			// state.
			player.setScoreBar(0.5f);
			opponent.setScoreBar(0.5f);
		}
	}

	public void OnHpChange(byte pos, float hp)
	{
		if (pos == 0)
		{
			player.SetHp(hp);
		}
		else if (pos == 1)
		{
			opponent.SetHp(hp);
		}
	}

	public void OnEatItem(byte pos, int type)
	{
		if (pos == 0)
		{
			player.SetItem((TypeItem)(byte)type, 2f);
		}
		else if (pos == 1)
		{
			opponent.SetItem((TypeItem)(byte)type, 2f);
		}
	}

	public void OnDisableShield(byte pos)
	{
		if (pos == 0)
		{
			player.DisableShield();
		}
		else if (pos == 1)
		{
			opponent.DisableShield();
		}
	}

	public void OnUpdateShieldInfo(byte pos, int n)
	{
		if (pos == 0)
		{
			player.SetNumberShield(n);
		}
		else if (pos == 1)
		{
			opponent.SetNumberShield(n);
		}
	}

	public void UpdateUiTime(string time)
	{
		txtTime.text = time;
	}

	public void UpdateUiTimeWarning(int time)
	{
		// The warning only shows in the last ten seconds.
		if (time > 10)
		{
			return;
		}

		if (time <= 0)
		{
			// At zero or below, the countdown gives way to the waiting label.
			txtTimeWarning.text = Localization.Get("lb_waiting_other_player");
			// The pulse loops without end, so the one from an earlier call is stopped first.
			txtTimeWarning.transform.DOKill();
			txtTimeWarning.transform.DOScale(v3Target, 0.5f).SetLoops(-1, LoopType.Yoyo);
		}
		else
		{
			txtTimeWarning.text = time.ToString();
		}
	}

	private void OnClickBtnChat()
	{
		if (isOpenChat)
		{
			isOpenChat = false;
			objContainChat.SetActive(false);
			objOpenChat.SetActive(true);
			objCloseChat.SetActive(false);
		}
		else
		{
			isOpenChat = true;
			objContainChat.SetActive(true);
			objOpenChat.SetActive(false);
			objCloseChat.SetActive(true);
		}
	}

	public void UpdateUiMineFace(int id)
	{
		imgMineFace.sprite = listSprEmotionsFace[id];
		imgMineFace.SetNativeSize();
		objMineFace.SetActive(true);
		// The face pops to v3Target and then eases back to normal size, taking 0.2 seconds each
		// way.
		objMineFace.transform.DOScale(v3Target, 0.2f).OnComplete(() =>
		{
			objMineFace.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InSine);
		});

		// AddTo ties the two-second hide timer to this object, so it is disposed if the canvas is
		// destroyed.
		Observable.Timer(TimeSpan.FromSeconds(2.0f)).Subscribe(i =>
		{
			objMineFace.SetActive(false);
		}).AddTo(gameObject);
	}

	public void UpdateUiOpponentFace(int id)
	{
		imgOppenentFace.sprite = listSprEmotionsFace[id];
		imgOppenentFace.SetNativeSize();
		objOppenentFace.SetActive(true);
		objOppenentFace.transform.DOScale(v3Target, 0.2f).OnComplete(() =>
		{
			objOppenentFace.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InSine);
		});

		Observable.Timer(TimeSpan.FromSeconds(2.0f)).Subscribe(i =>
		{
			objOppenentFace.SetActive(false);
		}).AddTo(gameObject);
	}

	private void OnClickBtnIconEmotions(int id)
	{
		// Because OnClickBtnChat toggles the panel, picking an emotion closes the chat when it is
		// open.
		OnClickBtnChat();
		UpdateUiMineFace(id);
		Singleton<PvpIngameController>.Instance.SendEmotionFace(id);
	}

	public void RunEmotionFaceOpponent(byte pos, int idEmotion)
	{
		// Only slot 1 is shown, since the local face is already shown at click time.
		if (pos == 1)
		{
			UpdateUiOpponentFace(idEmotion);
		}
	}

	public void SetPosBtnChat(PositionSkill pos)
	{
		// Any other position leaves the chat button and emotion box where they are.
		switch (pos)
		{
			case PositionSkill.LEFT:
				transBtnChat.anchoredPosition = new Vector2(288.64f, 0);
				transContainEmotions.anchoredPosition = new Vector2(255.64f, -250f);
				break;
			case PositionSkill.RIGHT:
				transBtnChat.anchoredPosition = new Vector2(-288.64f, 0);
				transContainEmotions.anchoredPosition = new Vector2(-255.64f, -250f);
				break;
		}
	}


	public void ActiveNotiWaiting(bool isActive)
	{
		txtWaitingOtherPlayer.SetActive(isActive);
		if (isActive)
		{
			// The looping tween is stored so that a later call with false can stop it.
			tweenScale = txtWaitingOtherPlayer.transform.DOScale(v3Target, 0.5f).SetLoops(-1, LoopType.Yoyo);
		}
		else
		{
			if (tweenScale != null)
			{
				tweenScale.Kill();
			}
		}
	}

	public void RunAniWarningTimeUp()
	{
		// Each call starts eleven one-second pulses of the timer.
		txtTime.transform.DOScale(v3Scale, 1f).SetLoops(11).SetEase(Ease.OutBack);
	}

}
