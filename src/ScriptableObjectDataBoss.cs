/*
 * ScriptableObject asset storing a list of Boss1 entries with each boss's stats.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScriptableObjectDataBoss : ScriptableObject
{
	public List<Boss1> listBosses;
}
