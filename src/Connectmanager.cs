/*
 * Keeps a static handle to itself and logs lobby joins and failed random joins; the room methods
 * have empty bodies.
 */
using UnityEngine;

public class Connectmanager : MonoBehaviour
{
    public static Connectmanager _instance;
    bool checkIfNoExtraRoomCreated=false;
    void Start()
    {
        // Each Start overwrites the handle, so the last started instance wins.
        _instance = this;
    }

    public void CreateRoom(int numOfPlayers, string inputtedRoomName)
    {
      
    }

    public void OnJoinedLobby()
    {
        Debug.LogError("joined created room");
    }

    void OnPhotonRandomJoinFailed()
    {
        Debug.Log("Can't join Random room.");
    }

    void OnReceivedRoomListUpdate()
    {
     

    }

    void OnJoinedRoom()
    {
    }
}
