/*
 * Singleton that defines the layer-mask constants, finishes a level when the car parks, and locks
 * or unlocks the player. It does the locking by writing inputs on CarControl.I and toggling
 * MiniteCounter and Tank. Start calls GetGameReady, which resets the score and disables the
 * player, so the car stays braked until EnablePlayer runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : ALRORIOSingleton<GameManager>
{
   	#region Static Members

    /// <summary>
    /// Each mask has only bit n set, matching Unity layer n, so masks can be OR-ed together to test
    /// several layers at once.
    /// </summary>
    public const int LM_NGUI = 1 << 8;
    public const int LM_MAP_FLOOR = 1 << 9;
    public const int LM_PLAYER = 1 << 10;
    public const int LM_VEHICLE = 1 << 11;
    public const int LM_MAP_OBSTACLE = 1 << 12;
    public const int LM_POWER_UP = 1 << 13;
    public const int LM_TARGET_SPOT = 1 << 14;
    public const int LM_PLAYER_BODY = 1 << 15;

    #endregion

    #region MemberObjects

    public GameObject PassengerGameObject;
    public GameObject ThrowGameObject;
    public AudioClip YouParkedSound;

    #endregion
    
    #region Events

    public ScoreManager.ScoreHandle OnTimeIncrease { get; set; }

    #endregion

    #region Private

    private BC _bcEndRoundCheck;
    private BC _bcRoundStart;

    #endregion

	public CarControl CarControl;

	// Use this for initialization
	void Start () 
	{
		GetGameReady();
	}

    #region Public Methods

    public void OnPark()
    {
        AudioSource.PlayClipAtPoint(YouParkedSound, transform.position);

		//Save score
		int stars;
		// ScoreWorkOut fills stars before OnLevelComplete reads it, so this call has to come
		// first.
		ScoreSystem.I.ScoreWorkOut( out stars);
		P_Levels.I.OnLevelComplete(stars);
		GameManager.I.DisablePlayer();
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( P_ScoreScreen.PT);
		Analytics.I.LevelCompleted();
		ParkingChecker.I.enabled = false;
		ALRORIOSingleton<Player>.I.inGame = false;
		GameManager.I.DisablePlayer();
		ParkingChecker.I.enabled = false;
		P_Levels.I.ResetPlayer();		
    }


    private void OnFinishedLaunching()
    {


    }

	[SerializeField]
	private AudioClip _moneySound;

    public void PlayScoreSound()
    {
        AudioSource.PlayClipAtPoint(_moneySound, Vector3.zero);
    }

    /// <summary>
    /// Returns the set bit indices, lowest first. For example, 5 (binary 101) gives [0, 2], and
    /// LM_PLAYER | LM_VEHICLE gives [10, 11]. An input of 0 gives an empty list, and a negative
    /// number includes 31.
    /// </summary>
    public List<int> FromInt( int num )
    {
        List<int> result = new List<int>();

        for(int i = 0; i < 32; ++i )
            if((num >> i & 1) == 1)
                result.Add(i);
        return result;
    }

    public void GetGameReady()
    {
        ScoreSystem.I.ResetScore();
		DisablePlayer();
		
    }

    #endregion

    public CamSmoothFollow CamFollow;
    public GameObject Player;

	/// <summary>
	/// Cuts user input, stops the counter and Tank, and sets StopPlayer's braking inputs.
	/// </summary>
	public void DisablePlayer(){
		CarControl.I.readUserInput = false;
		MiniteCounter.I.enabled = false;
		StopPlayer();	
		Tank.I.enabled = false;	
	}

	private void StopPlayer(){
		
		CarControl.I.motorInput = 0;
		CarControl.I.brakeInput = 1;
		CarControl.I.gearInput = -1;
	}

	/// <summary>
	/// Clears the brake and gear values that StopPlayer set before input is read again.
	/// </summary>
	public void EnablePlayer(){
		CarControl.I.readUserInput = true;
		MiniteCounter.I.enabled = true;
		CarControl.I.motorInput = 0;
		CarControl.I.brakeInput = 0;
		CarControl.I.gearInput = 0;
		Tank.I.enabled = true;
	}
}
