/*
 * ScriptableObject asset storing a list of Language entries, which declare no fields.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Language
{
}

[System.Serializable]
public class ScriptableObjectLanguage : ScriptableObject
{
	public List<Language> listLanguages;
}
