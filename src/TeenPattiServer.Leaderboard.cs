/*
 * Sends one-shot game actions over a PlayerIO connection, rejoins the lobby after a room is left,
 * runs searches on the UserDetails, DeviceID and VVIPTables BigDB tables, and builds a guest
 * profile from an email before connecting to the lobby. Each network send here is guarded by a
 * null check on pioconnection, so calls made with no connection do nothing. Database lookups are
 * asynchronous: the public Board* and Load* methods keep the caller's callback in a field and pass
 * it the results through EventSender, while the ContextMenu variants only log what they find.
 * Leaving a room sets isleave and schedules LobbyConnect, which begins a reconnect and clears
 * isleave eight seconds later. Small serializable holders for device, player and table records
 * follow the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PlayerIOClient;
using UnityEngine.SceneManagement;
using System.Text.RegularExpressions;
using System.Linq;

public partial class TeenPattiServer : MonoBehaviour
{
    /// <summary>
    /// Static and concurrent, so one queue is shared by all instances and any thread can enqueue
    /// actions without locking.
    /// </summary>
    public static readonly System.Collections.Concurrent.ConcurrentQueue<Action> ExecuteOnMainThread = new System.Collections.Concurrent.ConcurrentQueue<Action>();

   /// <summary>
   /// Splits on commas and trims each piece, so "AS, KD ,10H" gives ["AS","KD","10H"]; an empty
   /// string gives one empty entry and a null string throws.
   /// </summary>
   public List<string> getCards(string cardstring)
   {
       string[] karray = cardstring.Split(',');
       List<string> cardsarray = new List<string>();

       for (int index = 0; index < karray.Length; index++)
       {
           karray[index] = karray[index].Trim();
           cardsarray.Add(karray[index]);
       }

       return cardsarray;
   }

   /// <summary>
   /// Inverse of getCards: appends each card plus a comma, then strips trailing commas, so
   /// ["AS","KD"] becomes "AS,KD" and an empty list becomes an empty string.
   /// </summary>
   public string CardsData(List<string> cards)
   {
       string key = string.Empty;
       foreach (string str in cards)
       {
           key += str + ",";
       }
       key = key.TrimEnd(',');
       return key;
   }

    /// <summary>
    /// Sends the same quit notice as QuitApplication and OnApplicationQuit when this component is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("OnApplicationQuit", 1);
        }
    }

    /// <summary>
    /// Sends the amount as text plus the isred flag; SendSideShowAnim, SendShowAnim and
    /// SendChaalAnim use the same two-value shape under other message types.
    /// </summary>
    public void SendHammerAnim(string amount,bool isred)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("HammerAnim", amount,isred);
        }
    }

    public void SendShoeAnim(string targetplayer)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Shoe", targetplayer);
        }
    }

    public void SendHammer()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Hammer");
        }
    }

    public void SendSideShowAnim(string amount,bool isred)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("SideShowAnim",amount,isred);
        }
    }

    public void SendMessage(string msg)
    {
        // Null or empty text is dropped before the connection is even checked.
        if (!string.IsNullOrEmpty(msg))
        {
            if (pioconnection != null)
            {
                pioconnection.Send("Message", msg);
            }
        }
    }

    public void SendFraudCase()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("FraudCase", 1);
        }
    }

    public void SendAcceptShow()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("SideShowAccept", 1);
        }
    }

    public void SendUniqueIDToServer(string uniqueid)
    {
        if (pioconnection != null)
        {
        }
    }

    public void SendCancelShow()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("SideShowCancel", 1);
        }
    }

    /// <summary>
    /// Sends local time as six integer fields, year down to second, followed by the bonus chips and
    /// hammer defaults read from the LoadResources viewer.
    /// </summary>
    public void SendHourBonusSet()
    {
        if (pioconnection != null)
        {
            LoadResources load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
            pioconnection.Send("SetHourBonus", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second, load.defaultvalues.threebonuschips, load.defaultvalues.threebonushammer);
        }
    }

    [ContextMenu("PanelActiveErrorCreate")]
    void PanelActiveError()
    {
        // This debug send also requires gameclient, unlike the other senders.
        if (gameclient != null && pioconnection != null)
        {
            pioconnection.Send("CreatePanelError", 1);
        }
    }

    /// <summary>
    /// Works without the connection: stamps the menu's bonus time with the current local time cut
    /// to whole seconds and reports the "HourBonus" response.
    /// </summary>
    public void TakeBonusSet()
    {
        MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
        System.DateTime dt;
        System.DateTime now = System.DateTime.Now; dt = new System.DateTime(now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        menupage.SetBonusTime(dt);
        TeenPattiPlayerInApp.Response("HourBonus");
    }

    public void SendDailyBonusPriceChips()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("DailyPricesChips");
        }
    }

    public void SendDailyBonusSet()
    {
        if (pioconnection != null)
        {
            // Same six-field local timestamp as SendHourBonusSet, without the trailing bonus
            // values.
            pioconnection.Send("SetDailyBonus", System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        }
    }

    public void SendPlusOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("PlusAmount");
        }
    }

    public void SendMinusOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("MinusAmount");
        }
    }

    public void SendSideShow()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("SideShow");
        }
    }

    public void SendShowAnim(string amount,bool isred)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("ShowAnim", amount,isred);
        }
    }

    public void SendShow()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Show");
        }
    }


    public void SendChaalAnimSwitch()
    {
        if (pioconnection != null)
        {
        }
    }

    public void SendChaalAnim(string amount,bool isred)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("ChaalAnim", amount,isred);
        }
    }

    /// <summary>
    /// Room state is cleared before the Leave message goes out, and the lobby reconnect is delayed
    /// 0.1 s; the menu is shown immediately and again by LobbyConnect when it runs.
    /// </summary>
    public void MenuLeave()
    {
        if (pioconnection != null)
        {
            isFirstTimedeviceid = false;
            pioconnection.Send("Leave", 1);
            connectedroomname = string.Empty;
            isgameConnected = false;
            Invoke("LobbyConnect", 0.1f);
            isleave = true;
            Singleton<Displayer>.Instance.Display(typeof(MenuPage));
            isgameConnected = false;
        }
    }

    /// <summary>
    /// Same steps as MenuLeave but with a one-second delay, and the menu is left for LobbyConnect
    /// to show.
    /// </summary>
    public void SwitchLeaveGame()
    {
        if (pioconnection != null)
        {
            isFirstTimedeviceid = false;
            pioconnection.Send("Leave", 1);
            connectedroomname = string.Empty;
            isgameConnected = false;
            Invoke("LobbyConnect", 1f);
            isleave = true;
        }
    }

    /// <summary>
    /// isLobbyConnectCall is set before the attempt, so repeated calls while a connect is pending
    /// or already connected skip straight to showing the menu.
    /// </summary>
    public void LobbyConnect()
    {
        isgameConnected = false;
        if (!isLobbyConnectCall && !isLobbyConnected)
        {
            isLobbyConnectCall = true;
            // Drops the current connection first, then reconnects to the lobby keyed by the
            // profile's uniqueid, and schedules ResetLeaveAA eight seconds later.
            Disconnect();
            fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;
            TeenPattiSimpleLobbyConnect(null);
            Invoke("ResetLeaveAA", 8f);
        }

        Singleton<Displayer>.Instance.Display(typeof(MenuPage));
    }

    /// <summary>
    /// Only scheduled from LobbyConnect when a reconnect actually starts.
    /// </summary>
    void ResetLeaveAA()
    {
        isleave = false;
    }

    /// <summary>
    /// Discards queued messages in msgList, the same list OnApplicationFocus drains through
    /// ServerProcessMessage.
    /// </summary>
    public void ClearPackets()
    {
        msgList.Clear();
    }

    public void FindReferalCodeUser(string refid,System.Action<DatabaseObject> handler = null)
    {
        Debug.Log("Ref ID " + refid);
        double code;
        // ReferalID is looked up as a number, so text that does not parse as a double gets an
        // immediate null result with no database call.
        if (!double.TryParse(refid, out code))
        {
            EventSender.SendEvent<DatabaseObject>(handler, null);
            return;
        }
        currentclient.BigDB.LoadSingle("UserDetails", "ReferalID", new object[] { code }, (result) =>
        {
            if (handler != null)
            {
                EventSender.SendEvent<DatabaseObject>(handler,result);
            }
        });
    }

    [ContextMenu("ReferalIDSearach")]
    public void FindReferalCodeUser()
    {
        // Uses refid2, the value last stored by BoardReferalSearch, and only logs each record
        // returned.
        currentclient.BigDB.LoadRange("UserDetails", "ReferalID", null, double.Parse(refid2), null, 50, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < result.Length; i++)
            {
                Debug.Log(result[i].ToString());
            }

            Debug.Log(jsonmain.Print(true));

        });
    }

    /// <summary>
    /// The callback is kept in boardhandler, which BoardNameSearch and BoardLeaderboardOperation
    /// also overwrite, so overlapping searches deliver to whichever handler was stored last.
    /// </summary>
    public void BoardReferalSearch(string refid,System.Action<DatabaseObject[]> handler = null)
    {
        refid2 = refid;
        boardhandler = handler;
        double code;
        if (!double.TryParse(refid2, out code))
        {
            EventSender.SendEvent<DatabaseObject[]>(boardhandler, new DatabaseObject[0]);
            return;
        }

        // LoadRange takes code as the range start with no end, so it returns up to 50 records from
        // that ReferalID onward in index order, not only exact matches.
        currentclient.BigDB.LoadRange("UserDetails", "ReferalID", null, code, null, 50, (result) => {


            if (boardhandler != null)
            {
                EventSender.SendEvent<DatabaseObject[]>(boardhandler, result);
            }
        });
    }

    [ContextMenu("PlayerNameSearch")]
    void SearchPlayer()
    {
        // Starts the NameIndex range at playername and takes up to 50 records onward in index
        // order.
        currentclient.BigDB.LoadRange("UserDetails", "NameIndex", null, string.Empty + playername, null, 50, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < result.Length; i++)
            {
                Debug.Log(result[i].ToString());
                Leaderboard board = new Leaderboard();
                // A fresh jsonarr per record makes each kept record its own entry in jsonmain.
                jsonarr = new JSONObject(JSONObject.Type.ARRAY);
                board.id = result[i].GetString("Id");
                board.name = result[i].GetString("PlayerName");
                board.chips = result[i].GetString("chips");

                // Records whose name holds any of these substrings, or whose Id holds the given
                // digit string, are skipped; the rest go into boards and the log.
                if (board.name.Contains("Jordan") || board.name.Contains("user") || 
                    board.name.Contains("demoplayer") || board.id.Contains("100000000000000"))
                {

                }
                else
                {
                    boards.Add(board);
                    jsonarr.AddField("Name", board.name);
                    jsonarr.AddField("Chips", board.chips);
                    jsonarr.AddField("Id",board.id);
                    jsonmain.Add(jsonarr);
                }


            }

           Debug.Log(jsonmain.Print(true));

        });
       
    }

    public void BoardNameSearch(string name, System.Action<DatabaseObject[]> handler = null)
    {
        boardhandler = handler;
        // A range start, not an exact match: up to 50 records from name onward in NameIndex order,
        // passed unfiltered to the stored handler.
        currentclient.BigDB.LoadRange("UserDetails", "NameIndex", null, string.Empty + name, null, 50, (result) => {

            if (boardhandler != null)
            {
                EventSender.SendEvent<DatabaseObject[]>(boardhandler, result);
            }
        });
    }

    [ContextMenu("FBDetailSearch")]
    void SearchFBDetail()
    {
        // Up to 10 DeviceID records from fbdetailsearch onward on the FBDetail index; guestid is
        // read from the PlayerName field, and results are appended to fbguests without clearing
        // it.
        currentclient.BigDB.LoadRange("DeviceID", "FBDetail", null, string.Empty + fbdetailsearch, null, 10, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < result.Length; i++)
            {
                FbGuest board = new FbGuest();
                jsonarr = new JSONObject(JSONObject.Type.ARRAY);
                board.fbid = result[i].GetString("Fb");
                board.guestid = result[i].GetString("PlayerName");

                fbguests.Add(board);
                jsonarr.AddField("DBID", board.fbid);
                jsonarr.AddField("Guest", board.guestid);
                jsonmain.Add(jsonarr);

            }

            Debug.Log(jsonmain.Print(true));

        });

    }

    [ContextMenu("FBDetailSearch")]
    void SearchGuestDetail()
    {
        // Same as SearchFBDetail but walks the GuestDetail index from guestsearch.
        currentclient.BigDB.LoadRange("DeviceID", "GuestDetail", null, string.Empty + guestsearch, null, 10, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < result.Length; i++)
            {
                FbGuest board = new FbGuest();
                jsonarr = new JSONObject(JSONObject.Type.ARRAY);
                board.fbid = result[i].GetString("Fb");
                board.guestid = result[i].GetString("PlayerName");

                fbguests.Add(board);
                jsonarr.AddField("DBID", board.fbid);
                jsonarr.AddField("Guest", board.guestid);
                jsonmain.Add(jsonarr);

            }

            Debug.Log(jsonmain.Print(true));

        });

    }

    /// <summary>
    /// Reads the first 50 records of the Leaderboard index; their order becomes the rank stored in
    /// each pack's index field.
    /// </summary>
    public void LoadLeaderboard(System.Action<List<LeaderboardPack>> handler = null)
    {
        // Stored in a field, so a later call replaces the handler used when earlier results
        // arrive.
        leaderboardaction = handler;
        currentclient.BigDB.LoadRange("UserDetails", "Leaderboard", null, null, null, 50, (result) => {

            int index = 0;

            List<LeaderboardPack> leaderboarddata = new List<LeaderboardPack>();
            foreach (DatabaseObject dbObject in result)
            {
                MyDebug.Log("Current Room " + dbObject);
                LeaderboardPack leaderboardpack = new LeaderboardPack();
                leaderboardpack.avatarid = dbObject.GetInt("AvatarID");
                leaderboardpack.playername = dbObject.GetString("PlayerName");
                // Keeps only the text before the first '@', so "a@b" is shown as "a".
                if(leaderboardpack.playername.Contains("@"))
                {
                 string[]   parts = leaderboardpack.playername.Split('@');
                 leaderboardpack.playername = parts[0];
                }
                leaderboardpack.fbid = dbObject.GetString("FbId");
                leaderboardpack.guestid = dbObject.GetString("GuestID");
                leaderboardpack.playeruniqueid = dbObject.GetString("Id");
                string chips = dbObject.GetString("chips");

                // LChips is shown as a plain number; if reading it throws, chips is parsed as a
                // decimal and formatted by convertToLacsAndCrores, and that fallback throws if
                // chips is not numeric.
                try
                {
                    leaderboardpack.chips = string.Empty + dbObject.GetDouble("LChips");
                }
                catch(Exception)
                {
                    leaderboardpack.chips = TeenPattiUtils.convertToLacsAndCrores((decimal.Parse(chips)));
                }

                // Zero-based position in result order: the first record gets 0, the second 1.
                leaderboardpack.index = index;

                index++;

                
                leaderboarddata.Add(leaderboardpack);

            }

            if (leaderboardaction != null)
            {
                EventSender.SendEvent<List<LeaderboardPack>>(leaderboardaction,leaderboarddata);
            }

        });
    }

    
    void ConnectionReset()
    {

    }

    /// <summary>
    /// Key selector for DatabaseObject.ToDictionary, paired with ValueSelector below.
    /// </summary>
    string KeySelector(KeyValuePair<string, object> entry)
    {
        return entry.Key;
    }

    /// <summary>
    /// Calls ToDictionary with itself, so nested DatabaseObjects become nested dictionaries at any
    /// depth; other values are returned unchanged.
    /// </summary>
    object ValueSelector(KeyValuePair<string, object> entry)
    {
        if (entry.Value is DatabaseObject)
        {
            var dbObject = (DatabaseObject)entry.Value;
            return dbObject.ToDictionary(
                KeySelector,
                ValueSelector);
        }
        return entry.Value;
    }
    
  
    
    public void RemovePreviousRecord()
    {
        if (pioconnection != null)
        {
            if (currentclient != null)
            {
                if (gameclient != null)
                {
                    if (!string.IsNullOrEmpty(removerecord))
                    {

                    }
                }

            }
        }
    }

    public void CreateTableRecord(string record)
    {
       
    }

    public void CreatePreviousRecordIdsRecord(string ids)
    {
       
    }

    /// <summary>
    /// The waits add up, so the calls happen 1, 3, 6 and 10 seconds after the coroutine starts.
    /// </summary>
    IEnumerator WaitAndRemoveRecord()
    {
        yield return new WaitForSeconds(1f);
        RemovePreviousRecord();
        yield return new WaitForSeconds(2f);
        RemovePreviousRecord();
        yield return new WaitForSeconds(3f);
        RemovePreviousRecord();
        yield return new WaitForSeconds(4f);
        RemovePreviousRecord();
    }

    [ContextMenu("GetDetailsOfUsers")]
    public void SetReferalID()
    {
       
    }

    public void SaveReferalID(System.Action<bool> handler = null)
    {
       

    }

    public void SaveThreeBonus(System.Action<bool> handler = null)
    {
        // Replaces any earlier callback held in savedbcallbacksuccess.
        savedbcallbacksuccess = handler;
        if (gameclient != null)
        {


            if (pioconnection != null)
            {
              
            }

        }
    }

    /// <summary>
    /// Turns an email into a guest id and display name, builds a default profile and connects to
    /// the lobby.
    /// </summary>
    public void ConnectButtonID(string email)
    {
        LoadResources load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;

        string guestid = email;
        string guestname = string.Empty;
        if (guestid.Contains("@gmail.com"))
        {
            // Only this exact domain suffix is removed; other addresses keep their '@' part.
            guestid = guestid.Replace("@gmail.com", string.Empty);
        }

                Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
               
                guestname = guestid;
               
                string pattern = @"[\~#%&*{}./:<>?|\""-]";
                string replacement = "gtp";
                Regex rgx = new Regex(pattern);
                guestid = Regex.Replace(rgx.Replace(guestid, replacement), @"\s+", "gtp");

                // A new profile replaces any previous one, seeded from the LoadResources defaults;
                // decimal.Parse throws if the default chips text is not numeric.
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer = new TeenPattiPlayerServer();
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestid = guestid;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestname = guestname;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookid = string.Empty;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookname = string.Empty;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername = guestname;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid = guestid;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips = decimal.Parse(load.defaultvalues.chips);
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.coins = decimal.Zero;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer = load.defaultvalues.hammerlimit;
                Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes = load.defaultvalues.shoes;

                // The Facebook profile is reset when the stored playerdb belongs to another id or
                // none exists; a matching id keeps the existing record.
                if (Singleton<PlayerProfile>.Instance.playerdb != null && !string.Equals(Singleton<PlayerProfile>.Instance.playerdb.uniqueconid, guestid))
                {
                    Singleton<PlayerProfile>.Instance.playerdb.uniquename = string.Empty;
                    Singleton<PlayerProfile>.Instance.SetFacebookProfile(guestid, string.Empty,
                                    guestname, string.Empty);
                }
                else if (Singleton<PlayerProfile>.Instance.playerdb == null)
                {
                    Singleton<PlayerProfile>.Instance.SetFacebookProfile(guestid, string.Empty,
                                        guestname, string.Empty);
                }

                instance.ConnectToLobby(x =>
                {
                    // Only the "CONNECT" result hides the login page, and the menu is shown only
                    // when no game is connected.
                    if (x.Equals("CONNECT"))
                    {
                        Singleton<Displayer>.Instance.Hide(typeof(LoginPage));
                        if (!isgameConnected)
                        {
                            Singleton<Displayer>.Instance.Display(typeof(MenuPage));
                        }
                    }
                });
           
          
    }

    public void QuitApplication()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("OnApplicationQuit", 1);
        }
    }

    /// <summary>
    /// isPaused mirrors focus, regaining focus sets isupdatefocus, and queued messages are
    /// processed on any focus change, including losing focus.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        isPaused = !hasFocus;
        if (hasFocus)
        {
            isupdatefocus = true;
        }
        if (msgList.Count > 0)
        {
            ServerProcessMessage();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        isPaused = pauseStatus;
    }

    void OnApplicationQuit()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("OnApplicationQuit", 1);
        }
    }

    IEnumerator DelayedQuit()
    {
        // WaitForSeconds counts scaled game time before quitting.
        yield return new WaitForSeconds(1.0f);
        Application.Quit();
    }

    public void UpdateDetails()
    {
      
    }

    [ContextMenu("VVIPDetails")]
    public void VVIPOperation()
    {
        // Loads up to 1000 VVIPTables records on the vvipa index and counts those with MCounter
        // below 3, logging the count and their keys.
        currentclient.BigDB.LoadRange("VVIPTables", "vvipa", null, null, null, 1000, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            int totalcount = 0;
            for (int i = 0; i < result.Length; i++)
            {
                int mcounter = result[i].GetInt("MCounter");

                if (mcounter < 3)
                {
                    totalcount++;
                    jsonarr.AddField("ID", result[i].Key);

                }
               
            }

            jsonmain.Add(jsonarr);
            Debug.Log("Total Count " + totalcount);
            Debug.Log(jsonmain.Print(true));
         
        });

    }

    [ContextMenu("Leaderboard")]
    public void LeaderboardOperation()
    {
        // Reads up to 105 leaderboard records and applies the same name filter as SearchPlayer,
        // without the Id check, before adding to boards and logging.
        currentclient.BigDB.LoadRange("UserDetails", "Leaderboard", null, null, null, 105, (result) => {

            JSONObject jsonmain = new JSONObject();
            JSONObject jsonarr = new JSONObject(JSONObject.Type.ARRAY);
            for (int i = 0; i < result.Length; i++)
            {
                Leaderboard board = new Leaderboard();
                jsonarr = new JSONObject(JSONObject.Type.ARRAY);
                board.name = result[i].GetString("PlayerName");
                board.id = result[i].GetString("Id");
                board.chips = result[i].GetString("chips");

                if (board.name.Contains("Jordan") || board.name.Contains("user") || board.name.Contains("demoplayer"))
                {

                }
                else
                {
                    boards.Add(board);
                    jsonarr.AddField("Name", board.name);
                    jsonarr.AddField("Chips", board.chips);
                    jsonarr.AddField("Id",board.id);
                    jsonmain.Add(jsonarr);
                }


            }

            Debug.Log(jsonmain.Print(true));

        });

    }

    public void BoardLeaderboardOperation(System.Action<DatabaseObject[]> handler = null)
    {
        boardhandler = handler;
        // Passes the first 50 Leaderboard records unfiltered to the handler stored in
        // boardhandler.
        currentclient.BigDB.LoadRange("UserDetails", "Leaderboard", null, null, null, 50, (result) => {

            if(boardhandler != null)
            {
                EventSender.SendEvent<DatabaseObject[]>(boardhandler,result);
            }
        });

    }

    /// <summary>
    /// Rebuilds filterdevices on every call, so earlier results are dropped.
    /// </summary>
    public void SetDataToZero()
    {
       filterdevices = new List<LoginDevice>();
        // Keeps the first entry for each deviceid so prevlist holds one record per device.
        prevlist = prevlist.GroupBy(m => m.deviceid).Select(m => m.First()).ToList();

        for(int i = 0; i < devicelist.Count;i++)
        {
            for(int j = 0; j < prevlist.Count;j++)
            {
                // A device is added when any prevlist entry has a different counter, whichever
                // device that entry belongs to: A at day 2 against [A day 2, B day 1] differs from
                // B and is added; the Exists check adds each deviceid once.
                if(devicelist[i].counter != prevlist[j].counter)
                {
                    if (!filterdevices.Exists(z => z.deviceid == devicelist[i].deviceid))
                    {
                        filterdevices.Add(devicelist[i]);
                    }
                }
            }
        }

      
       
    }

    [ContextMenu("LoadPreviousHistory")]
    void PreviousHistoryRecord()
    {
        // Uses the ida, day, month and year fields as the query values.
        LoadPreviousHistory(ida, day, month, year);
    }

    public void LoadPreviousHistory(string userid, int day, int month, int year)
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
        }
    }

    /// <summary>
    /// Holds the Fb and PlayerName fields of a DeviceID record; guestid is filled from PlayerName.
    /// </summary>
    public class FbGuest
    {
        public string fbid;
        public string guestid;
    }

    /// <summary>
    /// Row shape the debug searches collect into boards, all kept as strings.
    /// </summary>
    public class Leaderboard
    {
        public string id;
        public string name;
        public string chips;
    }

}

/// <summary>
/// counter defaults to today's date at midnight when the object is created.
/// </summary>
[Serializable]
public class LoginDevice
{
    public string deviceid = string.Empty;
    public DateTime counter = DateTime.Now.Date;
}

[Serializable]
public class PlayerServer
{
    public string playstoreid;
    public string facebokid;
    public string playstorename;
    public string facebookname;
    public string emailid;
}

public class TeenPattiPlayerTableDatas
{
    public string id;
    public double tableid1;
    public double tableid2;
    public double tableid3;
    public double tableid4;
}

/// <summary>
/// coins and chips are kept as text with "0" defaults, avatarid starts at -1, createdDate is today
/// at midnight and dailybonus is the moment of construction.
/// </summary>
[Serializable]
public class PlayerDBSave
{
    public string id = string.Empty;
    public string guestid = string.Empty;
    public string facebookid = string.Empty;
    public string guestname = string.Empty;
    public string facebookname = string.Empty;
    public string coins = "0";
    public string chips = "0";
    public string tableids = string.Empty;
    public string playername = string.Empty;
    public int avatarid = -1;
    public int hammer;
    public int shoes;
    public string uniqueid = string.Empty;
    public DateTime createdDate = System.DateTime.Today;
    public DateTime dailybonus = System.DateTime.Now;
    public bool isBlocked;
    public DateTime bonustime;
    public int nolimitplayed;
    public int variationplayed;
    public int adscounter;
    public double referalid;
}
