/*
 * Asset storing a version string and a played flag.
 */
using UnityEngine;

public class GameInfoAsset : ScriptableObject
{
    public string versioncode = "0.1";
    public bool isPlayed;
}
