/*
 * Singleton holding game-wide state that persists across scene loads. Awake registers the first
 * instance. Start picks a random background, measures the screen edges in world units, and loads
 * settings and progress from PlayerPrefs. It then sorts the bow prefabs into lists by how many
 * arrows they shoot and whether those arrows are discrete or together. Other classes read and
 * write these fields directly through instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum StateGame { RunningGame }

public enum Mode { }

public class GameController : MonoBehaviour
{
	public static GameController instance;

    public Mode modePlay;
	public StateGame stateGame;
	public int startLv, endLv;
	[HideInInspector] public int control;
	public int sound, music;
	[HideInInspector] public int language;
	[HideInInspector] public int gold;
	public int maxGold;
	[HideInInspector] public int level, bestScore, score;
	[HideInInspector] public int currentBow, currentOutfit;
	[HideInInspector] public int isVipAccess;
	[HideInInspector] public int isPlayTutorial;

	[HideInInspector] public int maxLevel;
	[HideInInspector] public int heal, shield;
	[HideInInspector] public int countWatchAdsBonus;
	[HideInInspector] public int exp;
	[HideInInspector] public int curBlackBlist = -1;
	[HideInInspector] public int score1, score2, headShot1, headShot2;

	[HideInInspector] public int countPlay;

	[HideInInspector] public int isSpawnSuperHintFire;
	[HideInInspector] public int countArrow;
	public bool isShowRatePanel;
	public int rdBG;
    public Image bgImg;
    public Sprite[] bg;
    public Sprite[] cloud1;
    public Sprite[] cloud2;
    [HideInInspector] public float height, width;
	public GameObject[] bows;
	public OutfitOfPlayer[] outfitOfPlayers;
	public List<int> bow1;
	public List<int> bow2Together;  
	public List<int> bow2Discrete;
	public List<int> bow3Discrete;
	public List<int> bow3Together;

	public bool isPlayMode2Player;
	public int timeMode2Player;
	public float timePlayCurMode2Player;

    public bool isSpawnVideo;
    public bool isVideoReady;

	void Awake()
	{
		// Only the first GameController assigns instance, but every one that runs Awake is marked
		// DontDestroyOnLoad.
		if (instance == null)
		{
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// The integer Random.Range excludes its upper bound, so rdBG is always a valid index into
		// bg.
		rdBG = UnityEngine.Random.Range(0, bg.Length);
        bgImg.sprite = bg[rdBG];
		// width is the world x of the screen's right edge and height is the world y of its top
		// edge, both measured from the main camera's current position.
		width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;

        // PlayerPrefs.GetInt returns 0 for keys never saved, so on a first run every loaded value
        // is 0. music is read from the Audio key.
        startLv = PlayerPrefs.GetInt("StartLv");
        endLv = PlayerPrefs.GetInt("EndLv");

        control = PlayerPrefs.GetInt("Control");
        level = PlayerPrefs.GetInt("Level");
        gold = PlayerPrefs.GetInt("Gold");
        maxGold = PlayerPrefs.GetInt("MaxGold");
        sound = PlayerPrefs.GetInt("Sound");
        music = PlayerPrefs.GetInt("Audio");
        language = PlayerPrefs.GetInt("Language");
        bestScore = PlayerPrefs.GetInt("BestScore");
		score = PlayerPrefs.GetInt("CurScore");
        currentBow = PlayerPrefs.GetInt("CurBow");
        currentOutfit = PlayerPrefs.GetInt("CurOutfit");
        isVipAccess = PlayerPrefs.GetInt("IsVipAccess");
        maxLevel = PlayerPrefs.GetInt("MaxLevel");
        heal = PlayerPrefs.GetInt("Heal");
        shield = PlayerPrefs.GetInt("Shield");
        isPlayTutorial = PlayerPrefs.GetInt("IsPlayTutorial");
        
		countPlay = 0;
		SoundAndAudioManager.instance.SetSound(GetComponent<AudioSource>());
		// Each bow goes into the first list whose flag it has, checked in this order. A bow with
		// none of the four flags goes into bow1. The lists are not cleared first, so entries set
		// in the Inspector are kept.
		for (int i = 0; i < bows.Length; i++)
		{
			if (bows[i].GetComponent<BowScript>().isDoubleArrowDiscrete)
			{
				bow2Discrete.Add(i);
			} else if (bows[i].GetComponent<BowScript>().isDoubleArrowTogether) {
				bow2Together.Add(i);
			} else if (bows[i].GetComponent<BowScript>().isTrippleArrowDiscrete) {
				bow3Discrete.Add(i);
			} else if (bows[i].GetComponent<BowScript>().isTrippleArrowTogether) {
				bow3Together.Add(i);
			} else {
				bow1.Add(i);
			}
		}
	}
}
