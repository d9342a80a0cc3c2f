/*
 * ScriptableObject asset storing DataMission entries, each holding one day's mission list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScriptableObjectMission : ScriptableObject
{
	public List<DataMission> dataMissions;
}
