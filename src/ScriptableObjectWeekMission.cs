/*
 * ScriptableObject asset storing a list of WeekMission entries for the weekly missions.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScriptableObjectWeekMission : ScriptableObject
{
	public List<WeekMission> weekMissions;
}
