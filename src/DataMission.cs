/*
 * Serializable data types edited in the Inspector: level ranges, boss stats and outfits, player
 * outfits, and daily mission lists. Day and DailyMission are declared here with no members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum Day { }

public enum DailyMission { }

[System.Serializable]
public class BlackList
{
	public int startLv;
	public int endLv;
}

[System.Serializable]
public class Boss
{
	public int expEnough;
	public OutfitOfBoss outfit;
}

[System.Serializable]
public class Boss1
{
	public int expEnough;
	public int hp;
	public int damage;
	public OutfitOfBoss outfit;
	public bool isBarrier;
	public bool isMove;
	public bool countSpawnEnemyWithBoss;
	/// <summary>
	/// minSpawnEnemy and maxSpawnEnemy are only stored here. How they are interpreted depends on
	/// the code that reads this Boss1.
	/// </summary>
	public int minSpawnEnemy;
	public int maxSpawnEnemy;
}

[System.Serializable]
public class OutfitOfPlayer
{
	public GameObject outfit;
}

[System.Serializable]
public class OutfitOfBoss
{
	public GameObject outfit;
	public GameObject bow;
}

[System.Serializable]
public class OutfitOfBossUI
{
	public GameObject outfit;
	public GameObject bow;
}

[System.Serializable]
public class DataMission
{
	public Day day;
	public List<MissionConvertlanguage> mission; 
}
/// <summary>
/// MissionConvertlanguage has the same fields as ContentWeekMission in WeekMission.
/// </summary>
[System.Serializable]
public class MissionConvertlanguage
{
    public DailyMission dailyMission;
    public int countMission;
    public int score;
    public int gold;
    public List<string> mission;
}
