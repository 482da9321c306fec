using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team-mode menu handlers. They only log the chosen sizes.
/// </summary>
public class TeamModeSettings : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void SelectTeamPlayersSize(int noOfTeamPlayers)
    {
        Debug.Log(noOfTeamPlayers);
    }
    public void SelectTeamSize(int noOfTeams)
    {
        Debug.Log(noOfTeams);
    }

}
