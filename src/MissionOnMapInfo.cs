/*
 * Data asset listing a map's missions, each with off and on sprites and a completed flag kept in
 * the asset rather than in PlayerPrefs.
 */
using UnityEngine;
[System.Serializable]
public class MissionChild
{
    public Sprite SpriteOff;
    public Sprite SpriteOn;
    public bool isCompleted;
}
[CreateAssetMenu(fileName = "Data", menuName = "MS/Mission", order = 1)]
public class MissionOnMapScriptObjectAble : ScriptableObject
{
    public string ID = string.Empty;
    public MapsMission MissionMap;
    public MissionChild[] ListMissionChild;
}
