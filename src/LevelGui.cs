using System;
using UnityEngine;
public class LevelGui 
    : MonoBehaviour
{
    #region Var
	public const string	STAR_ON 	= "Star copy";
	public const string	STAR_OFF 	= "StarGreyed";

	const 		 string STAR_SAVE 	= "LevelStars";

	const string SPRITE_SELECTED	= "NormalSmallLevelButton";
	const string SPRITE_NORMAL		= "SmallLevelButtonHovered";
	const float TWEEN_SCALE 		= 1.2f;
	const float TWEEN_TIME 			= 0.4f;

	public	int 	LevelNum;
	//How long until the player gets three stars
	public	float 	TimeToComplete;
	
    //Parking type that is required to complete the level
    [SerializeField]
    public  ParkingChecker.TypeOfParking ParkingType;

    public int Stars;

    [SerializeField]
    public float Star2Time;
    [SerializeField]
    public float Star3Time;

	[SerializeField]
	UISprite _star1, _star2, _star3;

	UIImageButton 	_imageButton;
	UILabel 		_label;
	TweenScale 		_tweenScale;


    #endregion

	/// <summary>
	/// Both click handlers set the current level first. A double click then loads it and refreshes
	/// all buttons.
	/// </summary>
	void Awake()
	{
		_imageButton 			= GetComponentInChildren<UIImageButton>();
		_label 					= GetComponentInChildren<UILabel>();
		var lvl 				= GetComponentInChildren<LevelButtonMessage>();

		lvl.OnLevelSingleClick	+= () =>
         { 
		    P_Levels.I.CurrentLevelCnt = LevelNum; 
            P_Levels.I.UpdateAllLevelGui(); 
         };

		lvl.OnLevelDoubleClick	+= () =>
         {
            P_Levels.I.CurrentLevelCnt = LevelNum; 
			P_Levels.I.LoadSelectedLevel();
            P_Levels.I.UpdateAllLevelGui();
         };	
	}

    //Checks id button unlocked, if so adds a score, a sprite and a text label to it.
    public void UpdateGui()
    {
        //If the button is unlocked
		if (IsUnlocked)
        {
            _imageButton.isEnabled = true;
			_label.enabled = true;
        }
        else
        {
			_imageButton.isEnabled = false;
			_label.enabled = false;
        }

        //Save the amount stars for this level
        PlayerPrefs.SetInt(STAR_SAVE + LevelNum, Stars);

        // Values outside 0 to 3 leave the star sprites unchanged.
        switch (Stars)
        {
            case 0:
                _star1.spriteName 				= STAR_OFF;
                _star2.spriteName 				= STAR_OFF;
                _star3.spriteName 				= STAR_OFF;
                break;

            case 1:
                _star1.spriteName 				= STAR_ON;
                _star2.spriteName 				= STAR_OFF;
                _star3.spriteName 				= STAR_OFF;
                break;

            case 2:
                _star1.spriteName 				= STAR_ON;
                _star2.spriteName 				= STAR_ON;
                _star3.spriteName 				= STAR_OFF;
                break;

            case 3:
                _star1.spriteName 				= STAR_ON;
                _star2.spriteName 				= STAR_ON;
                _star3.spriteName 				= STAR_ON;
                break;
        }
    }

    //Sets the level number field from this object's name, the label to the LevelNum string, and loads the saved stars
    public void SetLevelNum()
    {
        // The object name must be an integer string, or Convert throws.
        LevelNum 		= Convert.ToInt32(name);
		_label.text 	= LevelNum.ToString();
        // A missing key gives 0 stars.
        Stars 			= PlayerPrefs.GetInt(STAR_SAVE + LevelNum);
        UpdateGui();
    }

	#region IsUnlocked
	
	public bool IsUnlocked
	{
		// A level is unlocked when its number is no more than LevelUnlockedCnt.
		get { return P_Levels.I.LevelUnlockedCnt >= LevelNum; }
	}
	#endregion
}
