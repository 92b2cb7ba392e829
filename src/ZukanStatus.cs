/*
 * Asset holding the collection's sprite-name prefix, the PlayerPrefs key prefixes, and per-entry
 * name and description texts, indexed by entry number.
 */
using UnityEngine;
using System;

[Serializable]
public class ZukanStatusData{
	public string name;
	public string text1;
	public string text2;
}

public class ZukanStatus : ScriptableObject
{
	public string spriteName;
	public string isHaveFlagName;
	public string gemSpeedFlagName;
	public string gemMaxFlagName;
	public string gemLuckFlagName;
	public ZukanStatusData[] zukanStatus;
}
