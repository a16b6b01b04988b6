/*
 * Drives level selection and progression for the level table GUI. Awake reads the highest unlocked
 * level from PlayerPrefs and stores each LevelGui child by its level number. OnLevelComplete
 * records stars, raises the unlocked count and moves to the next level, wrapping to level 1 after
 * the last. LoadSelectedLevel loads the map for CurrentLevelCnt and resets vehicles, player, timer
 * and HUD. After six loads without a rating, it starts a delayed rate-us prompt. CurrentLevelCnt
 * is 1-based, and CurrentLevelGui reads index CurrentLevelCnt - 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class P_Levels : GuiALRORIO<P_Levels>
{
    private const string CURRENT_LEVEL_STRING = "CurrentLevelGui";


    [SerializeField]
    private Transform _levelTableParent;

    [SerializeField]
    public CallAds ads;

    [SerializeField]
    private ImlLevelEditorData _mapData;


    private LevelGui[] _levelsGui;

    public int LevelUnlockedCnt { get; private set; }
    /// <summary>
    /// Valid only while CurrentLevelCnt is between 1 and the level count. Awake clamps a larger
    /// value, and OnLevelComplete wraps it.
    /// </summary>
    public LevelGui CurrentLevelGui { get { return _levelsGui[CurrentLevelCnt - 1]; } }


    public int AllStars
    {
        get
        {
            // Stars on locked levels are ignored.
            return _levelsGui.Where(l => l.IsUnlocked).Sum(l => l.Stars);
        }
    }
    public int AllStarsAvailable
    {
        get
        {
            // Three stars is the maximum per level, so 20 levels give 60.
            return _levelsGui.Length * 3;
        }
    }

    public List<GameObject> explodables = new List<GameObject>();
    public int levelsPlayed = 0;
    public GameObject[] newCars;

    public int CurrentLevelCnt;
    public float CurrentLevelFloat;

    protected override void Awake()
    {
        base.Awake();
        // Defaults to 1 when the key is absent, so on a fresh install only the first level is
        // unlocked.
        LevelUnlockedCnt = PlayerPrefs.GetInt(CURRENT_LEVEL_STRING, 1);
        _levelsGui = new LevelGui[_levelTableParent.childCount];
        for (int i = 0; i < _levelTableParent.childCount; i++)
        {
            var child = _levelTableParent.GetChild(i);
            var level = child.GetComponent<LevelGui>();
            level.SetLevelNum();
            // Levels are placed by LevelNum rather than by child order, so SetLevelNum must run
            // first. Each LevelNum must be unique and between 1 and childCount, or a slot is
            // overwritten or the index is out of range.
            _levelsGui[level.LevelNum - 1] = level;
        }
        CurrentLevelCnt = LevelUnlockedCnt;
        // After the last level is finished, the saved count can be the level count plus one. With
        // 10 levels and a saved 11, the current level is clamped to 10.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = _levelsGui.Length;
        }
    }


    public void OnLevelComplete(int stars)
    {
        CurrentLevelGui.Stars = stars;
        // Only the newest unlocked level raises the saved count; replaying an earlier level leaves
        // it unchanged.
        if (CurrentLevelCnt >= LevelUnlockedCnt)
        {
            PlayerPrefs.SetInt(CURRENT_LEVEL_STRING, ++LevelUnlockedCnt);
        }
        CurrentLevelCnt++;
        // With 10 levels, finishing level 10 makes CurrentLevelCnt 11, which wraps to 1. The
        // in-memory unlocked count drops by one, while PlayerPrefs keeps the value written above.
        if (OnHighestLevel)
        {
            CurrentLevelCnt = 1;
            LevelUnlockedCnt -= 1;
            OnGameCompleted();
        }
        // Refreshes every level entry so that new stars and unlocked states show.
        UpdateAllLevelGui();

        ScoreSystem.I.roundScore = 0;
        Player_Health.I.MPlayerHealth = 100;
    }

    public void UpdateAllLevelGui()
    {
        foreach (var level in _levelsGui)
        {
            level.UpdateGui();
        }
    }

    public void LoadSelectedLevel()
    {
        foreach (var unit in VehicleHealth.Units)
        {
            if (unit != null)
                unit.Reset();
        }
        // This count feeds RateApp, and it includes the load now in progress.
        levelsPlayed += 1;
        _mapData.LoadLevel(CurrentLevelCnt);
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(PHud.PT);
        GameManager.I.GetGameReady();
        GameManager.I.EnablePlayer();
        MiniteCounter.I.timer = CurrentLevelGui.TimeToComplete;
        MiniteCounter.I.analyticsTimer = 0f;
        Player_Health.I.ResetHealth();
        PHud.I.UpdateHealthBar();
        Player.I.inGame = true;
        // Restores normal speed when time was stopped or slowed, for example a time scale of 0
        // left by a pause.
        if (Mathf.Abs(Time.timeScale) < 1)
        {
            Time.timeScale = 1;
        }

        ParkingChecker.I.enabled = true;
        
        ResetPlayer();
        RateApp();
    }

    public void ResetPlayer()
    {
        Player.I.GetComponent<CarControl>().brakeInput = 1;
        Player.I.GetComponent<CarControl>().handbrakeInput = 1;
        Player.I.rigidbody.velocity = Vector3.zero;
    }

    void OnGameCompleted()
    {
    }

    /// <summary>
    /// True when the current level number is past the last level.
    /// </summary>
    private bool OnHighestLevel { get { return CurrentLevelCnt > _levelsGui.Length; } }

    private void Back()
    {
        GuiManager.I.GoBack();
    }
 

    public void ClickedBratalin()
    {
        Application.OpenURL("http://www.bratalin.example/?utm_source=PARKIT_3D_SCHOOL_BUS_GAME&utm_medium=CPC&utm_content=MORE_GAMES_BUTTON&utm_campaign=GAME");
    }

    public System.Collections.IEnumerator CR_Wait()
    {
      
   
        // This waits in scaled time before it shows the rate screen and turns off car input.
        yield return new WaitForSeconds(1);
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_RateUsScreen.PT);
        GameManager.I.CarControl.readUserInput = false;
        levelsPlayed = 0;

       
    }

    void RateApp()
    {
      // Asks on the sixth load or later if not yet rated. CR_Wait resets levelsPlayed to 0, so
      // counting starts again from zero.
      if (levelsPlayed >= 6 && P_RateUsScreen.I.hasBeenRated < 1)
        {
            StartCoroutine(CR_Wait());
           
        }
    }
}
