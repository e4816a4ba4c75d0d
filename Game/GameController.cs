using System.Collections.Generic;
using SkyForce;
using UnityEngine;

/// <summary>
/// Runs a level of the GamePlay scene: the chosen level's waves fly their paths, the ship plays
/// through the game state machine, the backup offer follows the ship's death, and clearing the
/// level shows the win panel (or, in endless mode, changes to the next level).
/// </summary>
[Singleton("GameController", false)]
public class GameController : Singleton<GameController>
{
    /// <summary>Each endless level change adds this part of an enemy's HP.</summary>
    private const float HP_RISE_ENDLESS = 0.1f;

    public ShipController shipController;
    public PlayerInput playerInput;
    public PoolController poolController;
    public MapController mapController;
    public UIController uiController;
    public List<LevelController> listLevel = new List<LevelController>();

    public GameFSMController fsmController;
    public List<EnemyController> listEnemy = new List<EnemyController>();
    public LevelController levelController;

    public bool isCallback;
    public bool isReviveByDiamond;
    public bool isDisableVideo;
    public bool isVictory;
    public bool isWatchVideoFirst;
    public int numberBackup;
    public int numberBackupMax = 3;
    public TypeRewardVideoIngame typeRewardVideoIngame;

    private int indexWave;
    private float timeLevel;

    protected override void Awake()
    {
        base.Awake();
        fsmController = new GameFSMController(this);
        // The level is set up before the scene's Start messages, so the map scripts find its map.
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.Endless)
        {
            Singleton<GameManager>.Instance.endlessModeController.GetLevelToLoad(true);
        }
        InitModeEndless();
    }

    private void Start()
    {
        skillBombController.Init(this);
        btnBomb.onClick.AddListener(skillBombController.InstanceBomb);
        InitPlayer(true);
        fsmController.ChangeState(GameState.Prepare);
    }

    private void Update()
    {
        fsmController.GameFSM.Update();
    }

    public LevelController GetLevel(int level)
    {
        return listLevel.Find(l => l.level == level);
    }

    /// <summary>
    /// Loads the level chosen in GameManager: its waves start again from the first one, their
    /// enemies' HP raised by the endless coefficient.
    /// </summary>
    public void InitModeEndless()
    {
        levelController = GetLevel(Singleton<GameManager>.Instance.profileUser.GetCurrentLevelSelect());
        for (int i = 0; i < listLevel.Count; i++)
        {
            listLevel[i].gameObject.SetActive(listLevel[i] == levelController);
        }
        mapController.typeMap = levelController.typeMap;
        indexWave = 0;
        timeLevel = 0;
    }

    /// <summary>Puts the ship at the bottom of the screen with full HP.</summary>
    public void InitPlayer(bool isNew)
    {
        Vector3 pos = Singleton<GameManager>.Instance.tranSideBottom.position;
        pos.y += 2;
        pos.z = 0;
        shipController.transform.position = pos;
        shipController.Reset(1);
    }

    /// <summary>A new ship comes with its own backups.</summary>
    public void Reset()
    {
        numberBackup = 0;
        isReviveByDiamond = false;
        isDisableVideo = false;
    }

    /// <summary>Called each frame in play: spawns the waves whose time has come, then checks the end.</summary>
    public void UpdateWaves()
    {
        timeLevel += Time.deltaTime;
        while (indexWave < levelController.listPath.Count && levelController.listPath[indexWave].infoWave.timeStart <= timeLevel)
        {
            SpawnWave(indexWave);
            indexWave++;
        }
        if (indexWave >= levelController.listPath.Count && listEnemy.Count == 0)
        {
            Victory();
        }
    }

    private void SpawnWave(int index)
    {
        PathData pathData = levelController.listPath[index];
        for (int i = 0; i < pathData.infoWave.number; i++)
        {
            EnemyController enemy = Instantiate(pathData.infoWave.enemy);
            enemy.gameObject.SetActive(true);
            SplineAnimatorChangePath mover = enemy.GetComponent<SplineAnimatorChangePath>();
            mover.splines = levelController;
            mover.currentSpline = index;
            mover.InitPath(pathData.listPos);
            // Each enemy of the wave starts a step behind the one before it on the path.
            mover.passedTime = pathData.posStart - i * pathData.infoWave.distance;
            enemy.transform.position = pathData.listPos[0];
            enemy.InitInfor(pathData.infoWave);
            enemy.maxHp *= 1 + HP_RISE_ENDLESS * Singleton<GameManager>.Instance.endlessModeController.coefficientHP;
            enemy.hp = enemy.maxHp;
            listEnemy.Add(enemy);
        }
    }

    public void RemoveEnemy(EnemyController enemy, bool isDie = true)
    {
        listEnemy.Remove(enemy);
    }

    private void Victory()
    {
        isVictory = true;
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.Endless)
        {
            fsmController.ChangeState(GameState.MiddleChangeLevelEndless);
            return;
        }
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.Boss)
        {
            // A boss beaten today stays closed until the next day.
            Singleton<PlayerDataManager>.Instance.SetLevelBoss(levelController.level, 1);
        }
        else if (levelController.level >= Singleton<PlayerDataManager>.Instance.GetLevelReached())
        {
            Singleton<PlayerDataManager>.Instance.SetLevelReached(levelController.level + 1);
        }
        fsmController.ChangeState(GameState.End);
        Singleton<UIIngame>.Instance.ShowUIWin();
    }

    /// <summary>The ship is down: the backup offer while backups are left, else the game is over.</summary>
    public void ShipDie()
    {
        fsmController.ChangeState(GameState.Die);
        if (numberBackup < numberBackupMax)
        {
            uiController.ShowNeedBackupPanel(true);
        }
        else
        {
            GameOver();
        }
    }

    public void GameOver()
    {
        fsmController.ChangeState(GameState.End);
        Singleton<UIIngame>.Instance.ShowUILose();
    }

    public void PauseGame()
    {
        fsmController.ChangeState(GameState.Pause);
    }

    public void ResumeGame()
    {
        fsmController.ChangeState(GameState.PrepareResume);
    }

    /// <summary>The rewarded video was watched: revive as the diamond revive does, at the video's HP.</summary>
    public void OnAdReward()
    {
        if (typeRewardVideoIngame != TypeRewardVideoIngame.Rivive) return;
        isReviveByDiamond = false;
        isDisableVideo = true;
        numberBackup++;
        if (Singleton<GameManager>.Instance.profileUser.GetCurrentGameModeSelect() == GameMode.Endless)
        {
            Singleton<PlayerDataManager>.Instance.SetNumberBackupEndless(numberBackup);
        }
        uiController.ShowNeedBackupPanel(false);
        fsmController.ChangeState(GameState.PrepareRevive);
    }

    // Tutorial
    public TutorialController tutorialController;

    /// <summary>True while the level is in play (the InGame state).</summary>
    public bool isActionIngame
    {
        get { return fsmController.GameFSM.currentState == fsmController.inGameState; }
    }

    // The wrecks of battleships falling off the screen.
    public List<BattleBreakeMove> listBattleBreakMove = new List<BattleBreakeMove>();

    /// <summary>A battleship's wreck falls with the map until it has left the screen.</summary>
    public void AddBattleBreakMove(BattleBreakeMove battleBreakMove)
    {
        listBattleBreakMove.Add(battleBreakMove);
    }

    /// <summary>
    /// Play has begun: the move-ship step shows its hand on the ship; once it is done, the use-bomb
    /// step shows its circle on the bomb button, and using the bomb saves it.
    /// </summary>
    public void CheckTutorialStartGame()
    {
        if (tutorialController != null && tutorialController.IsRunTut(StepTut.TutMoveShip))
        {
            tutorialController.CheckTutorial((int)StepTut.TutMoveShip, shipController.transform.position);
        }
        else if (tutorialController != null && tutorialController.IsRunTut(StepTut.TutUseBomb))
        {
            tutorialController.CheckTutorial((int)StepTut.TutUseBomb, btnBomb.transform.position);
            btnBomb.onClick.AddListener(() => tutorialController.SaveStageTut((int)StepTut.TutUseBomb));
        }
    }

    // The battle's coins and score, and Back held off while the victory shows
    public DataGame data = new DataGame();
    public bool noBackHome;

    // The support ship called in as backup (tag "PlayerSupport"), hurt as the ship is.
    public ShipController playerSupport;

    // Coins and score of a kill, the kill combo.
    public ComboController comboController = new ComboController();

    public void AddCoin(int coin)
    {
        data.coin += coin;
    }

    // The items and what the player gathers in the level
    public ItemController itemController;
    public SkillBombController skillBombController;
    public UnityEngine.UI.Button btnBomb;

    // The clouds held still while a boss fights.
    public bool isStopMovingCloud;
}
