/*
 * Sets the table limits for a room type and then seats this device in GamePlayController locally.
 * JoinARandomRoomOrCreate applies DefineRoomProperties, records the room type on the table sprite
 * selector, and calls OnJoinedRoom, which registers table ID 1 and starts the game.
 * JoinOrCreateRoom6Patti sets only maxPot, using the six-card ladder that
 * Table6PattiGamePlayManagerScript calls with. SwitchedTable stores a PlayerPrefs flag, and
 * OnLeftRoom reads it to rejoin using the stored room type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RandomMatchmaker : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so callers that run before this object's Start find it unset.
	/// </summary>
	public static RandomMatchmaker _instance;
	string JoinedRoomname = "MyRoom1";
	string NewRoomname = "MyRoom2";
	GameObject gamePlayControllerInstance;
    bool isEnoughPlayersConnected;
	bool checkForOneTime;
    const string roomName = "Albastini";
    byte numberOfPlayersExpected;
    int currentlyPlayersPlayingGame;
    public int maxChaal;
    public int maxPot;
    public int maxBlind;
    public int bootAmount;
    public int minBlindForVVIPTable;

    bool checkIfNoExtraRoomCreated;
    void Start ()
    {

        _instance = this;
		gamePlayControllerInstance = this.gameObject;
    }

	void OnDisable()
	{
	}

	void OnDestroy(){
		Debug.Log ("Destroy H ");
	
	}

    public void CreateRoom(int numOfPlayers,string inputtedRoomName)
    {
      
    }

    public void RejoinPlayer ()
	{
		
		MyDebug.Log ("Create Room Rejoin Player ");
	}

	/// <summary>
	/// Each room type has its own independent if-block. Types other than 1 to 8 and 13 change
	/// nothing, so the limits from the previous call stay in place. Types 2 to 7 cap chaal and pot
	/// at the "MyMoney" int in PlayerPrefs, which is 0 when the key is absent. Types 1 and 8 use
	/// fixed caps instead.
	/// </summary>
	public void DefineRoomProperties(int roomType)
	{
		MyDebug.Log ("Define Room Propertiesd  ");
		if(roomType == 1)
		{
			maxChaal = 256000;
			maxPot = 4000000;
			maxBlind = 4;
			bootAmount = 1000;
		}
		if(roomType == 2)
		{
				
			#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");
			maxBlind = 4;
			bootAmount = 10000;
			#endregion
	
			
		}
		if(roomType == 3)
		{
				#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");

				maxBlind = 4;
				bootAmount = 1000000;
				#endregion
		
		}
		if(roomType == 4)
		{
				#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");

			maxBlind = 4;
			bootAmount = 500000;

			#endregion
	

		}
		if(roomType == 5)
		{
				#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");

				maxBlind = 4;
				bootAmount = 2500000;

				#endregion
	
				
		}
		if(roomType == 6)
		{
				#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");

				maxBlind = 4;
				bootAmount = 10000000;
				#endregion
			
		}
		if(roomType == 7)
		{
				#region state lock
			maxChaal = PlayerPrefs.GetInt ("MyMoney");
			maxPot = PlayerPrefs.GetInt ("MyMoney");

				maxBlind = 4;
                // Only type 7 assigns this field, and no other type resets it, so it keeps its
                // value after switching to another type.
                minBlindForVVIPTable = 4;
				bootAmount = 50000000;
				#endregion
		
				
		}
		if(roomType == 8)
		{
				bootAmount = 1000;

				maxBlind = 4;
				maxChaal = 256000;
				maxPot = 2000000;
		
		}
        if(roomType==13)
        {
            // Type 13 depends on the current game variation: "BOOT" caps the limits at the
            // player's money, and any other variation uses fixed caps.
            if (GamePlayController._instance.currentVariation== "BOOT")
            {
                maxChaal = PlayerPrefs.GetInt("MyMoney");
                maxPot = PlayerPrefs.GetInt("MyMoney");
            }
            else
            {
                maxChaal = 128000;
                maxPot = 4000000;
            }
            maxBlind = 4;
            bootAmount = 1000;
        }

    }



	public void SwitchedTable()
	{
		MyDebug.Log ("Switch Table  ");
		// OnLeftRoom reads this flag to decide whether to rejoin.
		PlayerPrefs.SetInt ("SwitchedTable", 1);
	}

    IEnumerator StartAfterSwitch()
    {
		MyDebug.Log ("Switch Table  StartAfterSwitch");
		
        yield return new WaitForSeconds(2);

        GamePlayController._instance.JoinARandomRoom(1);


	
    }

	void ConnectServerAgain()
	{
		MyDebug.Log (" 123 switch table ConnectServerAgain");
    }

   

    public void JoinNolimitRoomOrCreate(int roomType)
    {

        DefineRoomProperties(roomType);
        MyDebug.Log("room join or create: " + roomType);
    }



    public void JoinARandomRoomOrCreate(int roomType)
    {
      
        MyDebug.Log("JoinARandomRoomOrCreate: ========>>>>>>>>>  "+roomType);
        DefineRoomProperties(roomType);
      
            // Types 2 to 7 also go through JoinNolimitRoomOrCreate, which runs
            // DefineRoomProperties again. That method only assigns fields from the same inputs, so
            // the limits come out the same.
            if (roomType == 2 || roomType == 3 || roomType == 4 || roomType == 5 || roomType == 6 || roomType == 7)
        {
            JoinNolimitRoomOrCreate(roomType);
            
        }

        // The room type is passed on as the table number.
        UIManager._instance.tableSpriteSelector.tableNumber = roomType;
        // OnJoinedRoom is called directly, so the seat is registered and the game starts within
        // this same call.
        OnJoinedRoom ();

    }

    /// <summary>
    /// Room types 1 to 11 select a pot cap. Any other value leaves maxPot unchanged. Type 9 gives
    /// 8000, the same cap as type 5.
    /// </summary>
    public void JoinOrCreateRoom6Patti(int roomType)
    {
        if (roomType == 1)
        {
            maxPot = 400;
        }
        else if (roomType == 2)
        {
            maxPot = 1000;
        }
        else if (roomType == 3)
        {
            maxPot = 2000;
        }
        else if (roomType == 4)
        {
            maxPot = 4000;
        }
        else if (roomType == 5)
        {
            maxPot = 8000;
        }
        else if (roomType == 6)
        {
            maxPot = 16000;
        }
        else if (roomType == 7)
        {
            maxPot = 32000;
        }
        else if (roomType == 8)
        {
            maxPot = 64000;
        }
        else if (roomType == 9)
        {
            maxPot = 8000;
        }
        else if (roomType == 10)
        {
            maxPot = 100000;
        }
        else if (roomType == 11)
        {
            maxPot = 500000;
        }
    }

    IEnumerator ArrangePersoninRoom(int roomType)
    {
       
        MyDebug.Log("room type: " + roomType);
        yield return new WaitForSeconds(0.2f);
       
    }

    /// <summary>
    /// Waits 0.2 s and then starts ArrangePersoninRoom by name with the room type, and that
    /// coroutine waits another 0.2 s.
    /// </summary>
    IEnumerator JoinCreatedRoom(int roomType)
    {
        yield return new WaitForSeconds(0.2f);
        StartCoroutine("ArrangePersoninRoom",roomType);
    }

    void OnPhotonRandomJoinFailed()
    {
		MyDebug.Log ("Can't join Random room.");
    }

    void OnReceivedRoomListUpdate()
    {
        
       

    }
    void OnJoinedRoom()
    {
        // This device sits at table 1 of the room (player ID 1); the hand starts once a second
        // player sits.
        GamePlayController._instance.myTableID = 1;
        GamePlayController._instance.SyncPhotonIDTableID (1, 1, 0, 0, 1);
        GamePlayController._instance.AddMyIDToCurrentGame (1);
        GamePlayController._instance.StartingGame ();
    }

    void OnLeftRoom()
    {
       
        MyDebug.Log("on left room");
        // The switch flag defaults to 0 when it is unset. A JoinRoomType of 0 also means there is
        // no room type to rejoin. This method leaves the flag at 1, so every later leave rejoins
        // as well until something else resets it.
        if (PlayerPrefs.GetInt("SwitchedTable", 0) == 1)
        {
            int roomType = PlayerPrefs.GetInt("JoinRoomType", 0);
            if (roomType != 0)
            {
                GamePlayController._instance.JoinARandomRoom(roomType);
            }
            
        }
    }
    void CallShare ()
	{
		
	}
    /// <summary>
    /// Despite the name, this resets the object's scale to one and then deactivates it.
    /// </summary>
    void EnablePlayer(GameObject objGame)
    {
        objGame.transform.localScale=Vector3.one;
        objGame.SetActive(false);
    }

    void OnPhotonPlayerDisconnected()
    {
    }

    void CallTimeToResetGame()
    {
		GamePlayController._instance.TimeToResetGame ();
    }
}
