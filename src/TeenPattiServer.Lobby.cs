/*
 * Manages the client's connections to the multiplayer service: signing in to the lobby, checking
 * which accounts a device may use, joining and switching game tables, and sending simple lobby
 * commands. TeenPattiSimpleLobbyConnect authenticates with a signed token from Create, or reuses
 * the existing client, and joins the lobby; its join callback then runs CheckDeviceLoginDetail,
 * whose verdict reaches SuccessDeviceLogin through the successdevicelogin event. Every join
 * callback stores the new connection in pioconnection, appends it to connections and hooks
 * handlemessage and Disconnection. The is*Connected, isswitchleave and isSwitchTable flags are
 * shared state that these methods reset at each step.
 */
using UnityEngine;
using System;
using System.Text;
using System.Linq; 
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine.UI;
using PlayerIOClient;

public partial class TeenPattiServer : MonoBehaviour
{
    /// <summary>
    /// Sends a "ForceSave" message with the player id and chip amount as strings; does nothing when
    /// no connection is open.
    /// </summary>
    public void SendSaveOperation(string playerid, string chipsamount)
    {
        if (pioconnection == null)
            return;
        pioconnection.Send("ForceSave", playerid, chipsamount);
    }
   
    void RestartOperation()
    {
    }

    /// <summary>
    /// Hides each of the six buttons that is currently active; inactive buttons are left as they
    /// are.
    /// </summary>
    void OffButton()
    {
        if (btn1.gameObject.activeSelf)
            btn1.gameObject.SetActive(false);

        if (btn2.gameObject.activeSelf)
            btn2.gameObject.SetActive(false);

        if (btn3.gameObject.activeSelf)
            btn3.gameObject.SetActive(false);

        if (btn4.gameObject.activeSelf)
            btn4.gameObject.SetActive(false);

        if (btn5.gameObject.activeSelf)
            btn5.gameObject.SetActive(false);

        if (btn6.gameObject.activeSelf)
            btn6.gameObject.SetActive(false);
    }
    /// <summary>
    /// Signs in as the fixed identity "user1" with an empty FacebookID, so CheckDeviceLoginDetail
    /// treats it as a guest whose GuestID is "user1".
    /// </summary>
    void User1Operation()
    {
        LoginPage lg=(LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
        coni = 1;
        playerserver = new PlayerServer(); 
        playerserver.playstoreid = "user1";
        playerserver.playstorename = "user1";
        playerserver.emailid = "user1@mail.example";
        FacebookID = string.Empty;
        GuestID = "user1";

        // With no game running it takes the normal sign-in path; otherwise it drops the connection
        // and rejoins connectedroomname if it is still set, or serverroomid if it is not.
        if (!isgameConnected)
        {
            ConnectButtonID("user1@mail.example");
        }
        else
        {
            Disconnect();
            if (isgameConnected && !string.IsNullOrEmpty(connectedroomname))
            {
                JoinRoom(connectedroomname);
            }
            else
            {
                JoinRoom(serverroomid);
            }
        }
        OffButton();
    }

    /// <summary>
    /// Reuses the existing playerserver instead of creating one, so User1Operation or another setup
    /// must have assigned playerserver before this runs.
    /// </summary>
    void User3Operation()
    {
        coni = 3;
        LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
        playerserver.playstoreid = "user3";
        playerserver.playstorename = "user3";
        playerserver.emailid = "user3@test.example";
        FacebookID = string.Empty;
        GuestID = playerserver.playstoreid;
        ConnectButtonID("user3@mail.example");
    }

    /// <summary>
    /// Handles the verdict raised by CheckDeviceLoginDetail through successdevicelogin: true
    /// finishes sign-in, false ejects the user to the login page.
    /// </summary>
    void SuccessDeviceLogin(bool islogin)
    {
        if (islogin)
        {
          
            LoaduserDetail();
            MenuPage mp=(MenuPage) Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage));
           // Fills the menu header from the profile's playername, hammer and shoes fields, so
           // LoaduserDetail must run before this.
           mp.SetPlayerNameChips(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername, Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer,
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes);
            EventSender.SendEvent(lobbyhandler, "CONNECT");
            if (!isgameConnected)
            {
                // The menu only opens when no game is running, so a player already seated at a
                // table stays there.
                Singleton<Displayer>.Instance.Display(typeof(MenuPage));
            }
            
            Singleton<Displayer>.Instance.Hide(typeof(LoginPage));           
            Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
            Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
           
            idsb = new List<string>();
            // Timed Unity Invoke calls run the record cleanup after 4 seconds and the daily reward
            // after 2 seconds, once the lobby connection is established.
            Invoke("RemovePreviousRecord", 4f);
            Invoke("RemovePreviousRecord", 4f);            
            Invoke("SingleDayreward", 2f);
            LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));            
            OtherDeviceLogin(lg.deviceuniqueid);
          
        }
        else
        {
            // Rejected device: closes every tracked connection, then clears the connection flags
            // and gameclient.
            for (int i = 0; i < connections.Count; i++)
                connections[i].Disconnect();
            Disconnect();
            Singleton<Displayer>.Instance.Display(typeof(LoginPage));
            Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
            Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
            Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
            Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
            Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));
            Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup("Sorry use only previous 3 Fb account... ", () => {}));
            isRoomConnected = false;
            isLobbyConnected = false;
            isgameConnected = false;
            // With gameclient set to null, the next TeenPattiSimpleLobbyConnect authenticates from
            // scratch instead of reusing the client.
            gameclient = null;
        }
    }
    void FestGiftReward()
    {
        if (pioconnection == null)
            return;
        pioconnection.Send("FestivalDayChips", 1);
    }
    /// <summary>
    /// Asks the shared instance to send the daily-reward request.
    /// </summary>
    void SingleDayreward()
    {
        instance.SendRewardDayChips();
    }
    /// <summary>
    /// Logs the user out when another device's recorded login time dtb is less than 20 seconds old.
    /// For example, a time 5 seconds in the past leads to logout, while one 25 seconds old returns
    /// at once.
    /// </summary>
    public void CloserToTenSeconds(DateTime dtb)
    {
        TimeSpan ts = DateTime.Now - dtb;

        if (ts.TotalSeconds >= 20)
        {
            return;
        }
        Disconnect();
        isgameConnected = false;
        isLobbyConnected = false;
        gameclient = null;
        currentclient = null;
        Singleton<Displayer>.Instance.Display(typeof(LoginPage));
        Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
        Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
        Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
        Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
        Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));
        // The popup's confirm callback repeats the flag reset and page switch, so the login page
        // is shown again even if another page opened while the popup was up.
        Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup("Please Logout from other device? ", () => {
            isRoomConnected = false;
            isLobbyConnected = false;
            isgameConnected = false;
            gameclient = null;
            Singleton<Displayer>.Instance.Display(typeof(LoginPage));
            Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
            Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
            Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
            Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
            Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));
        } ));
    }
    /// <summary>
    /// Only runs when both a connection and a client exist; the check itself is done by
    /// LoadOrCheckData.
    /// </summary>
    public void OtherDeviceLogin(string deviceid)
    {      
        if (pioconnection == null || currentclient == null)
            return;
        LoadOrCheckData();
    }
    /// <summary>
    /// Reads up to 20 entries from the "Login" table's "Devices" index, starting at fbkey, to find
    /// recent logins by the same account from other devices.
    /// </summary>
    public void SearchDeviceID(string deviceid)
    {
        if (pioconnection == null || currentclient == null)
            return;
        devicelist = new List<LoginDevice>();

        currentclient.BigDB.LoadRange("Login", "Devices", null, string.Empty + fbkey, null, 20, delegate (DatabaseObject[] result)
        {
            for (int i = 0; i < result.Length; i++)
            {
                string deviceida = result[i].GetString("deviceida");
                string deviceidb = result[i].GetString("deviceid");
                // An entry counts as another device when its deviceida differs from this device's
                // id and its deviceid field equals fbkey; only those entries have their Counter
                // time passed to CloserToTenSeconds.
                if (!deviceid.Equals(deviceida) && fbkey.Equals(deviceidb))
                {
                    string counter = result[i].GetString("Counter");
                    DateTime? dt1 = (string.Empty + counter).toDate(dateFmt);                   
                    CloserToTenSeconds(dt1.Value);
                }
            }
        });
    }

    /// <summary>
    /// Decides whether this device may sign in with the current account. It loads or creates the
    /// device's "DeviceID" record, which stores one guest id and up to three Facebook ids, and
    /// raises successdevicelogin with true or false.
    /// </summary>
    public void CheckDeviceLoginDetail(Action<decimal, bool> chipsamount = null)
    {
     

        // After one accepted check in the session, later calls skip the database and report
        // success at once through the main-thread queue.
        if (isOneTimeLogin)
        {
            ExecuteOnMainThread.Enqueue(() =>
            {
                EventSender.SendEvent(successdevicelogin, true);
            });
          return;
        }
        LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
        currentclient.BigDB.LoadOrCreate("DeviceID", lg.deviceuniqueid, delegate (DatabaseObject x)
        {
            if (x != null)
            {
                List<string> fbids = new List<string>();
                string guestid = string.Empty;
                string fb = string.Empty;
                bool isfirsttimelogin = false;
                // An empty FacebookID means a guest login.
                bool isGuest = string.IsNullOrEmpty(FacebookID);
                if (x.Count > 0)
                {
                    guestid = x.GetString("GuestID", string.Empty);
                    fb = x.GetString("Fb", string.Empty);
                    // getCards turns the stored "Fb" value into a list; an empty value gives an
                    // empty list.
                    fbids = getCards(fb);
                    if (string.IsNullOrEmpty(fb))
{
                        fbids.Clear();
                    }

                    if (isGuest)
                    {
                        // A guest is accepted only if the record has no guest id yet or holds this
                        // same GuestID; an empty record takes over GuestID. A different stored
                        // guest id leaves isfirsttimelogin false.
                        if (!string.IsNullOrEmpty(GuestID))
                        {
                            if (string.IsNullOrEmpty(guestid) || GuestID.Equals(guestid))
                            {
                                isfirsttimelogin = true;
                                if (string.IsNullOrEmpty(guestid))
                                {
                                    guestid = GuestID;
                                }
                                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = guestchips;
                            }
                        }
                    }
                    else
                    {
                        // Check for 3 FB ID
                        if (fbids.Count == 0)
                        {
                            fbids.Add(FacebookID);
                            isfirsttimelogin = true;
                            Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = fbchips1;
                        }
                        else if (fbids.Count <= 3)
                        {
                            if (fbids.Contains(FacebookID))
                            {
                                isfirsttimelogin = true;
                            }
                            else
                            {
                                if (fbids.Count < 3)
                                {
                                    fbids.Add(FacebookID);
                                    if (fbids.Count == 2)
                                        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = fbchips2;
                                    else
                                        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = fbchips3;
                                    isfirsttimelogin = true;
                                }
                                else
                                {
                                    isfirsttimelogin = false;
                                }
                            }
                        }
                        else
                        {
                            isfirsttimelogin = false;
                        }
                    }
                    // Only accepted logins write the updated guest id and Facebook list back,
                    // serialised by CardsData.
                    if (isfirsttimelogin)
                    {
                        x.Set("GuestID", guestid);
                        x.Set("Fb", CardsData(fbids));
                    }                        
                }
                else
                {
                    // A brand-new record always accepts: fbkey becomes the stored guest id or the
                    // first Facebook id, and the starting chips are set to match.
                    isfirsttimelogin = true;
                    if (isGuest)
                    {
                        guestid = fbkey;
                        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips=guestchips;
                    }
                    else
                    {
                        fb = fbkey;
                        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = fbchips1;
                    }
                    
                    x.Set("GuestID", guestid);
                    x.Set("Fb", fb);
                  
                }
                
                if (isfirsttimelogin)
                {
                  // Setting isOneTimeLogin before the save finishes makes a repeat call report
                  // success right away rather than run the checks again.
                  isOneTimeLogin = true;
                  // Saves with the lock flag set; success posts true through the main-thread
                  // queue, and a StaleVersion error fires roomsavehandler if one is set.
                  x.Save(true,()=> {
                      isswitchleave = false;
                      showswitch = false;
                      isleave = false;
                      ExecuteOnMainThread.Enqueue(() =>
                      {
                          EventSender.SendEvent(successdevicelogin, true);
                      });
                  },(PlayerIOError error)=> {
                    Debug.Log("Error V2 ");
                      if (error.ErrorCode == ErrorCode.StaleVersion && roomsavehandler != null)
                          EventSender.SendEvent(roomsavehandler);
                  });
                }
                else
                {
                    // A refusal is raised directly, not through ExecuteOnMainThread.
                    EventSender.SendEvent(successdevicelogin, false);
                }
                isswitchleave = false;
                showswitch = false;
                isleave = false;  
                
            }
        });
    }
    /// <summary>
    /// Scheduled 5 seconds after a table switch: if the game view is still showing but no game
    /// connection was recorded, it marks the game as connected.
    /// </summary>
    void ResetGameLeaveA()
    {
        if (rtest != null && rtest.hidedobject.activeSelf && !isgameConnected)
        {
            isgameConnected = true;
        }
    }
    /// <summary>
    /// Returns the joined list of gameplay room ids built by CardsData, or an empty string when
    /// there are none.
    /// </summary>
    public string GetRoomID
    {
        get
        {
            if (gameplayrooms.Count > 0)
                return CardsData(gameplayrooms);
            return string.Empty;
        }
    }
    /// <summary>
    /// Moves the player to another table. It chooses at random among known tables with fewer than 5
    /// max and online players, leaving out the current room, and creates a new room of
    /// currentTablename if none qualifies.
    /// </summary>
    public void SwitchTableRoom()
    {
        gameplayrooms.Clear();
        bool isnot = true;
        isgameConnected = false;
        isLobbyConnected = false;
        isRoomConnected = false;
        isswitchleave = false;
        // The filter reads connectedroomname before it is cleared two lines below; in the other
        // order the current room would not be left out.
        mewtables = tables.Where(x => x.maxplayers < 5 && x.onlineplayers < 5 && !x.roomid.Equals(connectedroomname)).ToList();
        mewtables.Shuffle();
        connectedroomname = string.Empty;
        isgamesearch = false;
        Invoke("ResetGameLeaveA", 5f);
        isgamesearch = false;
        playingroomid.Clear();
        if (rtest != null)
        {
            rtest.teenpattiplayers[0].playerdata.IsLeave = false;
            rtest.teenpattiplayers[0].playerdata.waiting = false;
        }


        if (mewtables.Count > 0)
        {
            // Random.Range with integer bounds excludes the upper bound, so with 3 candidates the
            // index is 0, 1 or 2.
            int roomindex = UnityEngine.Random.Range(0, mewtables.Count);

            Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            Disconnect();
            msgList.Clear();
            CallJoinRoom(mewtables[roomindex].roomid);
            // Remembers which room the switch aimed for.
            switchroomnamea = mewtables[roomindex].roomid;
            isnot = false;
        }
        else
        {

            if (isnot)
            {
                // No candidate table: all tracked connections and the lobby connection are closed
                // before CreateRoomByType, so the new room starts without an old connection.
                for (int i = 0; i < connections.Count; i++)
                {
                    if (connections[i] != null)
                        connections[i].Disconnect();
                }
                connectedroomname = string.Empty;
                currentgameplayroom = string.Empty;
                connectedroomname = string.Empty;
                Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
                msgList.Clear();
                if (pioconnection != null && pioconnection.Connected)
                    pioconnection.Disconnect();

                CreateRoomByType(currentTablename);
            }
        }
    }
    /// <summary>
    /// Stores the callback for a later switch only while a connection exists.
    /// </summary>
    public void SendSwitchLeave(Action switchaction)
    {
        if ((pioconnection == null))

            return;
        switchcallaction = switchaction;
    }
    public void SendPlayersReport()
    {
        if (pioconnection == null)
            return;
        pioconnection.Send("PlayersReport", 1);
    }
    public void SendLogoutOperation()
    {
        if (pioconnection == null)
            return;
        pioconnection.Send("Logout", 1);
    }
    /// <summary>
    /// Sends "SwitchLeave" to the server; the player argument is not sent.
    /// </summary>
    public void SwitchTable(PlayerServer player)
    {
        if (pioconnection == null)
            return;
        pioconnection.Send("SwitchLeave", 1);
    }
    /// <summary>
    /// Switches table locally: shows the connecting page and clears the connection flags. Seat 0 is
    /// reset as the main player, and every other seat has its data cleared and is hidden before
    /// SwitchTableRoom picks the next table.
    /// </summary>
    public void TakeSwitchLeave()
    {
        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));

        isgameConnected = false;
        isLobbyConnected = false;
        isRoomConnected = false;
        if (rtest != null)
        {
            for (int i = 0; i < rtest.teenpattiplayers.Count; i++)
            {
                if (i > 0)
                {
                    rtest.teenpattiplayers[i].ResetDatas();
                    rtest.teenpattiplayers[i].PivotHide();
                }
                else
                    rtest.teenpattiplayers[i].ResetMainPlayer();

            }
        }
        rtest.ResetOtherPlayerDatas();
        isSwitchTable = true;
        isswitchleave = true;
        SwitchTableRoom();
        Singleton<Displayer>.Instance.Hide(typeof(GamePlayMenuPage));
    }
    void SwitchTableCall()
    {
    }

    /// <summary>
    /// Picks a lobby room that is not full and connects to it. It loads up to ROOMLIMIT entries
    /// from "LobbyRoomInfos", and any room with more than 4 users counts as full.
    /// </summary>
    public void LoadLobbyRoomInfos(PlayerServer player)
    {
        currentclient.BigDB.LoadRange("LobbyRoomInfos", "users",
            null, null, null, ROOMLIMIT,
            delegate (DatabaseObject[] result)
            {

                string room = string.Empty;
                List<string> fullrooms = new List<string>();
                foreach (DatabaseObject dbObj in result)
                {
                    int count = dbObj.GetInt("Users", 0);
                    room = dbObj.GetString("Room", string.Empty);
                    // Removes the "TeenPatti." prefix so stored room names can be compared with
                    // the entries in the lobbys list.
                    room = room.Replace("TeenPatti.", string.Empty);
                    if (count > 4)
                    {
                        fullrooms.Add(room);
                    }
                }

                List<string> lobbys = Singleton<LoadAssets>.Instance.lobbys.Clone();

                // Each full room removes one matching lobby entry, and l-- keeps the index on the
                // element that moved into the freed slot. For example, with lobbys [A, B, C] and
                // full [B], the result is [A, C] and A is joined.
                for (int l = 0; l < lobbys.Count; l++)
                {
                    for (int a = 0; a < fullrooms.Count; a++)
                    {
                        if (lobbys[l].Equals(fullrooms[a]))
                        {
                            lobbys.RemoveAt(l);
                            fullrooms.RemoveAt(a);
                            l--;
                            break;
                        }
                    }
                }
                // When every lobby is full, nothing happens and the current connection stays open.
                if (lobbys.Count == 0)
                    return;
                room = lobbys[0];
                pioconnection.Disconnect();
                LobbyConnect(currentplayer, room);
            }
        );
    }

    /// <summary>
    /// Creates or joins the room named roomname, using the name as both room id and room type, and
    /// makes it the active connection with the usual handlers and reset flags. fbkey and
    /// currentplayer are set from player before the join.
    /// </summary>
    public void LobbyConnect(PlayerServer player,string roomname)
    {
        fbkey = player.playstoreid;
        currentplayer = player;       
        MyDebug.Log("Starting");

        // Local testing points the client at a development server on localhost port 8184.
        if(IsTestingLocal)
          gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
        gameclient.Multiplayer.CreateJoinRoom(roomname, roomname, true, null, null, delegate (Connection connection)
        {
            infomsg = "Joined Room.";
            gameplayrooms.Clear();
            islock = false;
            playingroomid.Clear();
            pioconnection = connection;
            // Each connection's hash is recorded and the connection is appended to connections, so
            // later teardown loops can close every connection opened so far.
            pioconnectiondatas.Add("" + connection.GetHashCode());
            connections.Add(connection);
            Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                pioconnection.OnMessage += handlemessage;
            pioconnection.OnDisconnect += Disconnection;
            joinedroom = true;
            currentclient = gameclient;
            playingroomid.Clear();
            isGameLeave = false;
            isswitchleave = false;
            isSwitchTable = false;
            Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
            if (!isgameConnected)
            {
                Singleton<Displayer>.Instance.Display(typeof(MenuPage));
            }
            Singleton<Displayer>.Instance.Hide(typeof(LoginPage));           
            isRoomConnected = true;

            isreconnecting = false;
        });
    }
    
    /// <summary>
    /// Rejoins the lobby with the existing gameclient without authenticating again, so gameclient
    /// must be set. On success it restores the lobby flags and runs the other-device check; on
    /// failure it only stores the error text.
    /// </summary>
    public void TeenPattiReconnectRoom()
    {

        fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;

        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));

        infomsg = "Successfully connected to Player.IO";
        if(IsTestingLocal)
          gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
        gameclient.Multiplayer.CreateJoinRoom("$service-room$", "Lobby", false, null, null, delegate (Connection connection)
        {
            infomsg = "Joined Room.";
            islock = false;
            gameplayrooms.Clear();
            pioconnection = connection;
            pioconnectiondatas.Add("" + connection.GetHashCode());
            connections.Add(connection);
            Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                pioconnection.OnMessage += handlemessage;
            pioconnection.OnDisconnect += Disconnection;
            joinedroom = true;
            currentclient = gameclient;
            currentconnectionid = "" + pioconnection.GetHashCode();
            isreconnecting = false;
            isRoomConnected = true;

            isLobbyConnected = true;
            // currentTime records when the lobby connection was made, in Unity's Time.time
            // seconds.
            currentTime = Time.time;

            disconnected = false;
            isGameLeave = false;
            isswitchleave = false;
            isSwitchTable = false;
            playingroomid.Clear();
            LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
            OtherDeviceLogin(lg.deviceuniqueid);
        }
        , delegate (PlayerIOError error)
        {
            infomsg = error.ToString();
        });
    }

    /// <summary>
    /// Builds an auth token "timestamp:hex", where timestamp is Unix seconds and hex is the
    /// lowercase HMAC-SHA1 of "timestamp:userId" keyed with sharedSecret. For example, at 1000
    /// seconds with userId "abc" it signs "1000:abc" and returns "1000:" followed by 40 hex
    /// characters.
    /// </summary>
    public string Create(string userId, string sharedSecret)
    {
        // The cast to int keeps whole seconds only, so the token's time has one-second precision.
        int ts = (int)(System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(sharedSecret)))
        {
            byte[] hashResult = hmac.ComputeHash(Encoding.UTF8.GetBytes(ts + ":" + userId));
            return ts + ":" + toHexString(hashResult);
        }
    }
    private string toHexString(byte[] bytes)
    {
        // BitConverter gives pairs such as "0A-1B"; removing the dashes and lowering case gives
        // "0a1b".
        return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
    }
    /// <summary>
    /// Connects to the lobby from scratch. While the game view is showing it returns without doing
    /// anything; otherwise it closes all earlier connections and authenticates with a signed token,
    /// or reuses gameclient when one exists. The optional handler receives "CONNECT", "ERROR" or
    /// "NOC".
    /// </summary>
    public void TeenPattiSimpleLobbyConnect(Action<string> handler = null)
    {

        if (rtest != null && rtest.hidedobject.activeSelf)
            return;
        for (int i = 0; i < connections.Count; i++)
        {
            if (connections[i] != null)
                connections[i].Disconnect();
        }
        mpage = (MenuPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage));
        Disconnect();
        disconnected = false;
        lobbyhandler = handler;
        fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;
        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
        // userId and auth are the custom-authentication fields; auth comes from Create using the
        // same fbkey.
        Dictionary<string, string> playerInfo = new Dictionary<string, string> {
            {
                "userId",
                fbkey
            },
                {
                "auth",Create(fbkey,"SHARED_SECRET_PLACEHOLDER")
            }

        };
        // With no client yet, it authenticates first and then joins the lobby. The other branch
        // reuses gameclient and joins directly.
        if (gameclient == null)
        {
            PlayerIO.Authenticate(gtpgameid, "public", playerInfo, null, delegate (Client client)
            {
                infomsg = "Successfully connected to Player.IO";
                
                if(IsTestingLocal)
                  client.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
                client.Multiplayer.CreateJoinRoom("$service-room$", "Lobby", false, null, null, delegate (Connection connection)
                {
                    infomsg = "Joined Room.";
                    islock = false;
                    gameplayrooms.Clear();
                    pioconnection = connection;
                    pioconnectiondatas.Add("" + connection.GetHashCode());
                    connections.Add(connection);
                    Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                        pioconnection.OnMessage += handlemessage;
                    pioconnection.OnDisconnect += Disconnection;
                    joinedroom = true;
                    currentclient = client;
                    gameclient = client;
                    currentconnectionid = "" + pioconnection.GetHashCode();
                    // The device check starts as soon as the lobby is joined; its result reaches
                    // SuccessDeviceLogin through the successdevicelogin event.
                    CheckDeviceLoginDetail();
                    MenuBootInLoad();
                    // Only this authentication path calls RegisterDevice and assigns gameclient.
                    RegisterDevice();
                    isreconnecting = false;
                    isRoomConnected = true;

                    isLobbyConnected = true;
                    currentTime = Time.time;

                    disconnected = false;
                    issimplelobbyconnect = false;
                    Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                    if (!isgameConnected)
                    {
                      
                        Singleton<Displayer>.Instance.Display(typeof(MenuPage));
                        Singleton<Displayer>.Instance.Hide(typeof(LoginPage));
                    }
                    isGameLeave = false;
                    isswitchleave = false;
                    isSwitchTable = false;
                    isSaved = false;
                    playingroomid.Clear();
                    LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
                    OtherDeviceLogin(lg.deviceuniqueid);
                    // ResetLeaveAA is a timed Unity Invoke, so it is queued through
                    // ExecuteOnMainThread and runs 8 seconds later.
                    ExecuteOnMainThread.Enqueue(delegate ()
                    {
                        Invoke("ResetLeaveAA", 8f);
                    });
                }
                , delegate (PlayerIOError error)
                {
                    // A failed join sends "ERROR" to the handler and then "NOC" when a handler
                    // exists. The "Server down" popup appears only while the menu is hidden.
                    EventSender.SendEvent(handler,"ERROR");
                    infomsg = error.ToString();
                    if (handler != null)
                    {
                        EventSender.SendEvent(handler, "NOC");
                        MenuPage mp=(MenuPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage));
                        if (!mp.hidedobject.activeSelf)
                        {
                            Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                            PopupPanelPage pp = (PopupPanelPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage));
                            pp.PassMessage("Server down ..");
                        }
                        Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                    }                    
                    issimplelobbyconnect = false;
                });
            }, delegate (PlayerIOError error)
            {
                Debug.Log("Error connecting: " + error);
                infomsg = error.ToString();
                if (handler != null)
                {
                    EventSender.SendEvent(handler, "NOC");
                    MenuPage mp=(MenuPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage));
                    if (!mp.hidedobject.activeSelf)
                    {
                        Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage pp = (PopupPanelPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage));
                        pp.PassMessage("Server down ..");
                        issimplelobbyconnect = false;
                    }
                    Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                }
            });
        }
        else
        {

            if(IsTestingLocal)
            gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
            // Checks a second time that the game view is not showing before joining with the
            // reused client.
            if (rtest != null && rtest.hidedobject.activeSelf)
                return;
            gameclient.Multiplayer.CreateJoinRoom("$service-room$", "Lobby", false, null, null, delegate (Connection connection)
            {
                infomsg = "Joined Room.";
                islock = false;
                gameplayrooms.Clear();
                pioconnection = connection;
                pioconnectiondatas.Add("" + connection.GetHashCode());
                connections.Add(connection);
                Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                    pioconnection.OnMessage += handlemessage;
                pioconnection.OnDisconnect += Disconnection;
                joinedroom = true;
                currentconnectionid = "" + pioconnection.GetHashCode();
                CheckDeviceLoginDetail();
                MenuBootInLoad();
                isreconnecting = false;
                isRoomConnected = true;

                isLobbyConnected = true;
                currentTime = Time.time;

                disconnected = false;
                isGameLeave = false;
                isswitchleave = false;
                isSwitchTable = false;
                isLobbyConnectCall = false;
                isSaved = false;
                playingroomid.Clear();
                Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                if (!isgameConnected)
                {
                    Singleton<Displayer>.Instance.Display(typeof(MenuPage));
                    Singleton<Displayer>.Instance.Hide(typeof(LoginPage));
                    LoginPage lg = (LoginPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage));
                    // In this reuse path the other-device check only runs when no game is
                    // connected.
                    OtherDeviceLogin(lg.deviceuniqueid);
                }
                ExecuteOnMainThread.Enqueue(delegate ()
                {
                    Invoke("ResetLeaveAA", 8f);
                });
            }
            , delegate (PlayerIOError error)
            {
                // Clears isLobbyConnectCall on failure as well as on success.
                isLobbyConnectCall = false;
                EventSender.SendEvent(handler, "ERROR");
                infomsg = error.ToString();
                Debug.Log("AVC Error connecting: " + error);
                if (handler != null)
                {
                    EventSender.SendEvent(handler,"NOC");
                    MenuPage mp=(MenuPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage));
                    if (!mp.hidedobject.activeSelf)
                    {
                        Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                        PopupPanelPage pp = (PopupPanelPage)Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage));
                        pp.PassMessage("Server down ..");
                    }
                    issimplelobbyconnect = false;
                    Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
                }
            }
            );
        }
    }

    /// <summary>
    /// Stores the handler for the loaded data and sends the user details to the server one second
    /// later through a Unity Invoke.
    /// </summary>
    void LoadClientDB(Action<string> handler = null)
    {      
        loaddatahandler = handler;        

        Invoke("SendUserDetailToServer", 1f);
    }
}
