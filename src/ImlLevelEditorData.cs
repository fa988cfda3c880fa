using UnityEngine;

/// <summary>
/// The level maps: one inactive template a level, copied when the level loads.
/// </summary>
public class ImlLevelEditorData : BMB
{
    public GameObject[] Maps;
    private GameObject _loadedMap;

    /// <summary>
    /// Replaces the map loaded before with a fresh copy of level levelNum's template, so patients
    /// picked up come back on a replay.
    /// </summary>
    public void LoadLevel(int levelNum)
    {
        if (_loadedMap != null)
            Destroy(_loadedMap);

        _loadedMap = Instantiate(Maps[levelNum - 1]) as GameObject;
        _loadedMap.SetActive(true);
    }
}
