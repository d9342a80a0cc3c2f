/*
 * Serializable weekly mission data. Each ContentWeekMission holds a DailyMission type, a
 * countMission value, score and gold amounts, and mission strings.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class WeekMission
{
    public List<ContentWeekMission> contentWeekMissions;
}

[System.Serializable]
public class ContentWeekMission
{
    public DailyMission dailyMission;
    public int countMission;
    public int score;
    public int gold;
    public List<string> mission;
}
