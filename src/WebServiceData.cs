/*
 * Handles the game's traffic with its server over Unity WWW requests. It registers guest or
 * Facebook users and loads the player's record into userJSON, pushing chips to GamePlayController.
 * It also keeps a local cache of rooms and sends room join, leave, chip and private-table pin
 * updates. Each request posts a form whose action field picks the server operation. Replies that
 * need parsing go through Get or Get_User, whose coroutines hand a SimpleJSON node to a callback
 * bound in Start, which re-reads it with LitJson; the shared state field lets UpdateCheckRoom wait
 * for a room fetch before joining.
 */
using Facebook.Unity;
using LitJson;
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WebServiceData : MonoBehaviour
{
    /// <summary>
    /// Local copy of one room row; UpdateRoomjson and ProcessRoomjson read its fields from the
    /// reply by these same names.
    /// </summary>
    public class RoomData
    {
        public int room_id;
        public string name;
        public int joined_players;
        public int max_players;
        public int table_id;
    };
    /// <summary>
    /// One user row; totalSho and totalHammer come from the reply fields sho_points and
    /// hammer_points, and userChips is filled with long.Parse.
    /// </summary>
    public class UserData
    {
        public int userID;
        public string facebookID;
        public string login_type;
        public string device_token;
        public string username;
        public int room_id;
        public long userChips;
        public int totalHammer;
        public int totalSho;
    };
    /// <summary>
    /// Progress of a Get, Get_User or Post request; Responded lasts only while the callback runs.
    /// </summary>
    enum State
    {
        Idle,
        Getting,
        Posting,
        Responded
    }
    /// <summary>
    /// Receives the parsed SimpleJSON reply; each manager below turns it back into a string and
    /// parses it again with LitJson.
    /// </summary>
    public delegate void CallBack(JSONNode response);
    CallBack UsercallBack;
    CallBack RoomcallBack;
    CallBack allUserCallBack;
    CallBack OneRoomCallBack;

    /// <summary>
    /// Read on every request to pick one of two server bases, so changing it affects the next call.
    /// </summary>
    public bool IsLive = false;
    public string Endpoint;
    public Dictionary<string, string> postVariables;

    public JSONNode responseJSON;
    public static WebServiceData _webInstance;

    public RoomData roomInfo;
    public UserData userJSON;

    [HideInInspector]
    public string error;

    /// <summary>
    /// One field for all requests, so whichever request finishes first sets it back to Idle;
    /// UpdateCheckRoom polls it.
    /// </summary>
    State state = State.Idle;

    /// <summary>
    /// Filled from add_room and Room_data replies; lookups by room_id take the first match.
    /// </summary>
    List<RoomData> list_roomInfo;
    List<UserData> list_AllUsersInfo;
    /// <summary>
    /// Set by AddUser and AddFacebookUser, and sent later as player_name by UpdatePlayerDetail.
    /// </summary>
    string currentusername;
    public bool isRoomExist;
    //==================================================================== Game Play Start ========================================================================
    public void Start()
    {
        // Static handle for other scripts; it points to whichever instance ran Start last.
        _webInstance = this;
        
        // The callbacks exist only after Start, so a Get issued earlier passes a null callback and
        // its reply is ignored.
        UsercallBack = new CallBack(UserCallManager);
        RoomcallBack = new CallBack(RoomCallManager);
        OneRoomCallBack = new CallBack(OneRoomCallManager);
        allUserCallBack = new CallBack(AllUserCallManager);
        state = State.Idle;

        roomInfo = new RoomData();
        userJSON = new UserData();
        list_roomInfo = new List<RoomData>();
        list_AllUsersInfo = new List<UserData>();
        // Runs every time this component starts; the clear request is sent as a GET and its reply
        // is not read.
        DeleteAllUsers();
    }


    private void DeleteAllUsers()
    {
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/cleardata.php?action=room_update";
        else
            url = "https://203.0.113.7/apis/cleardata.php?action=room_update";
       
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// AllUserCallManager replaces list_AllUsersInfo with the reply to this request.
    /// </summary>
    public void AllUserInfo(int roomid)
    {
        MyDebug.Log("All User Info " + roomid);

        WWWForm form = new WWWForm();
        form.AddField("action", "Room_user_detail");
        form.AddField("room_id", roomid);

        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        Get_User(url, form, allUserCallBack);
    }

    /// <summary>
    /// Registers with FacebookBind's local id and an empty device token; UserWaitForRequest then
    /// loads the user record.
    /// </summary>
    public void AddFacebookUser(string loginType, string username)
    {
        MyDebug.Log("All User Info " + loginType+" , Username "+ username);
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "register");
        form.AddField("facebookID", FacebookBind.instance.localid);
        form.AddField("login_type", loginType);
        form.AddField("device_token",string.Empty);
        form.AddField("username", username);
        currentusername = username;
        WWW www = new WWW(url, form);
        StartCoroutine(UserWaitForRequest(www));
    }

    /// <summary>
    /// The device token is the device's unique identifier, or the Facebook local id when logged in;
    /// the later requests use the same rule.
    /// </summary>
    public void AddUser(string loginType, string username)
    {
        MyDebug.Log("All User Info  , Add User ");
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "register");
        form.AddField("facebookID", string.Empty);
        form.AddField("login_type", loginType);
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        MyDebug.Log("All User Info  , Add User =====>>>> Device ID " + deviceId);
        if (FB.IsLoggedIn)
        {
            deviceId = FacebookBind.instance.localid;
        }
        form.AddField("device_token", deviceId);
        currentusername = username;
        form.AddField("username", username);
        WWW www = new WWW(url, form);
        StartCoroutine(UserWaitForRequest(www));
    }

    /// <summary>
    /// Starting by name lets StopCoroutine("UpdateCheckRoom") stop it; the fetch and join span
    /// several frames.
    /// </summary>
    public void UpdateRoomPlayers_Users(int room_id)
    {
        MyDebug.Log("Update Room Player s");
        StartCoroutine("UpdateCheckRoom", room_id);
    }

    /// <summary>
    /// Refreshes the room, then joins only if it is cached and has fewer than five players: 4
    /// joined becomes 5 and is sent, while 5 joined sends nothing. The local count is raised before
    /// the server is told.
    /// </summary>
    IEnumerator UpdateCheckRoom(int room_id)
    {
        MyDebug.Log("Update Room Player s , Update Check Room id ");
        GetRoomData(room_id);
        MyDebug.Log("Update Room Player s " + room_id);
        while (state != State.Idle) yield return null;
        var myRoom = list_roomInfo.Where(s => s.room_id == room_id).FirstOrDefault();
        if (myRoom != null && myRoom.joined_players < 5)
        {
            myRoom.joined_players = myRoom.joined_players + 1;
            // The username sent below is whatever ProcessUserjson last stored in userJSON.
            userJSON.room_id = room_id;
            string url = string.Empty;
            if (IsLive)
                url = "https://cardgame.example/tmp/apis/registration.php";
            else
                url = "https://203.0.113.7/apis/registration.php";

            WWWForm form = new WWWForm();
            form.AddField("action", "Update_room");

            form.AddField("room_id", room_id);
            form.AddField("username", userJSON.username);
            form.AddField("joined_players", myRoom.joined_players);
			string deviceId = SystemInfo.deviceUniqueIdentifier;
			if (FB.IsLoggedIn)
        	{
            	deviceId = FacebookBind.instance.localid;
        	}
			form.AddField("device_token", deviceId);
            WWW www = new WWW(url, form);
            StartCoroutine(WaitForRequest(www));
        }
    }

    /// <summary>
    /// Sends the player id as text in the username field of the Username action.
    /// </summary>
    public void UpdatePlayers_name(int Plyr_ID)
    {
        MyDebug.Log("UpdatePlayers_name ");
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "Username");
        form.AddField("username", Plyr_ID.ToString());
		string deviceId = SystemInfo.deviceUniqueIdentifier;
		if (FB.IsLoggedIn)
		{
			deviceId = FacebookBind.instance.localid;
		}
		form.AddField("device_token", deviceId);
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }
    /// <summary>
    /// Returns without any request when the room is not cached. Otherwise the count drops but never
    /// below zero (0 stays 0), and the label shows it before the server is told.
    /// </summary>
    public void RemoveRoomPlayers_Users(int room_id, int plyr_ID)
    {
        MyDebug.Log("RemoveRoomPlayers_Users  ");
        var myRoom = list_roomInfo.Where(s => s.room_id == room_id).FirstOrDefault();
        if (myRoom == null)
            return;
        if (myRoom.joined_players > 0)
        {
            myRoom.joined_players = myRoom.joined_players - 1;
        }
        GamePlayController._instance.textplayerJoined.text = "Joined Players : " + myRoom.joined_players;
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "Update_room");
        form.AddField("room_id", room_id);
        form.AddField("joined_players", myRoom.joined_players);

		string deviceId = SystemInfo.deviceUniqueIdentifier;
		if (FB.IsLoggedIn)
		{
			deviceId = FacebookBind.instance.localid;
		}

		form.AddField("device_token", deviceId);
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// Same local decrement and label update as RemoveRoomPlayers_Users, but sends Update_user
    /// keyed by the player id as username, with no device token.
    /// </summary>
    public void RemovPlayerFromRoom(int room_id, int plyr_ID)
    {
        MyDebug.Log("RemovPlayerFromRoom  AAAAAAAAAAA  ");
        var myRoom = list_roomInfo.Where(s => s.room_id == room_id).FirstOrDefault();
        if (myRoom == null)
            return;
        if (myRoom.joined_players > 0)
        {
            myRoom.joined_players = myRoom.joined_players - 1;
        }
        GamePlayController._instance.textplayerJoined.text = "Joined Players : " + myRoom.joined_players;
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "Update_user");
        form.AddField("username", plyr_ID.ToString());
        form.AddField("room_id", room_id);
        form.AddField("joined_players", myRoom.joined_players);



        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }

    /// <summary>
    /// The device id picks the row; UserCallManager hands the reply to ProcessUserjson.
    /// </summary>
    public void GetUserData()
    {
        MyDebug.Log("GetUserData ");
        WWWForm form = new WWWForm();
        form.AddField("action", "User_detail");

		string deviceId = SystemInfo.deviceUniqueIdentifier;
		if (FB.IsLoggedIn)
		{
			deviceId = FacebookBind.instance.localid;
		}
		form.AddField("device_token", deviceId);

        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";
        Get(url, form, UsercallBack);
    }

    /// <summary>
    /// OneRoomCallManager merges the reply to this request into list_roomInfo.
    /// </summary>
    public void GetRoomData(int roomID)
    {
        MyDebug.Log("GetRoomData ");
        WWWForm form = new WWWForm();
        form.AddField("action", "Room_data");

        MyDebug.Log("Room IDDDDDDDDDDDDD   " + roomID);
        form.AddField("room_id", roomID);

        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/room.php";
        else
            url = "https://203.0.113.7/apis/room.php";
        Get(url, form, OneRoomCallBack);
    }

    void OneRoomCallManager(JSONNode response)
    {
        MyDebug.Log("OneRoomCallManager ");
        MyDebug.Log("OneRoomCallManager ==> " + response.ToString());
        UpdateRoomjson(response.ToString());
    }

    /// <summary>
    /// Every result row writes into one RoomData, so with several rows the last wins. A cached room
    /// gets only its joined_players updated. An uncached one is added only if at least one row came
    /// back (i &gt; 0), so an empty result adds nothing.
    /// </summary>
    void UpdateRoomjson(string jsonString)
    {
        MyDebug.Log("UpdateRoomjson ");
        MyDebug.Log("JSON STROING GGG   " + jsonString);
        JsonData itemData = JsonMapper.ToObject(jsonString);
        RoomData response = new RoomData();
        int i;
        for (i = 0; i < itemData["result"].Count; i++)
        {
            response.room_id = int.Parse(itemData["result"][i]["room_id"].ToString());
            response.name = itemData["result"][i]["name"].ToString();
            response.joined_players = int.Parse(itemData["result"][i]["joined_players"].ToString());
            response.max_players = int.Parse(itemData["result"][i]["max_players"].ToString());
            response.table_id = int.Parse(itemData["result"][i]["table_id"].ToString());
        }
        var foundRoom = list_roomInfo.Where(s => s.room_id == response.room_id).FirstOrDefault();
        MyDebug.Log("joined player ==> " + response.joined_players);
        if (foundRoom != null)
            foundRoom.joined_players = response.joined_players;
        else if (i > 0)
            list_roomInfo.Add(response);
    }

    /// <summary>
    /// Get and Get_User differ only in which coroutine they start, and the two coroutines behave
    /// the same; a WWW built with a form sends a POST.
    /// </summary>
    public void Get(string URL, WWWForm form, CallBack callBack)
    {
        WWW www = new WWW(URL, form);
        state = State.Getting;
        StartCoroutine(MakeRequest(www, callBack));
    }
    public void Get_User(string URL, WWWForm form, CallBack callBack)
    {
        WWW www = new WWW(URL, form);
        state = State.Getting;
        StartCoroutine(GetRequest(www,callBack));
    }
   
    void UserCallManager(JSONNode response)
    {
        ProcessUserjson(response.ToString());
    }
    void RoomCallManager(JSONNode response)
    {
        ProcessRoomjson(response.ToString());
    }
    /// <summary>
    /// Clears and refills list_AllUsersInfo; a field that fails int.Parse or long.Parse throws,
    /// leaving only the rows before it.
    /// </summary>
    void AllUserCallManager(JSONNode response)
    {
        JsonData itemData = JsonMapper.ToObject(response.ToString());
        list_AllUsersInfo.Clear();
        for (int i = 0; i < itemData["result"].Count; i++)
        {
            UserData user = new UserData();
            user.userID = int.Parse(itemData["result"][i]["userID"].ToString());
            user.facebookID = itemData["result"][i]["facebookID"].ToString();
            user.login_type = itemData["result"][i]["login_type"].ToString();
            user.device_token = itemData["result"][i]["device_token"].ToString();
            user.username = itemData["result"][i]["username"].ToString();
            user.room_id = int.Parse(itemData["result"][i]["room_id"].ToString());
            user.userChips = long.Parse(itemData["result"][i]["userChips"].ToString());
            user.totalSho = int.Parse(itemData["result"][i]["sho_points"].ToString());
            user.totalHammer = int.Parse(itemData["result"][i]["hammer_points"].ToString());
            list_AllUsersInfo.Add(user);
        }
    }

    /// <summary>
    /// Copies every dictionary entry into a form field; the reply is handled as in Get.
    /// </summary>
    public void Post(string URL, Dictionary<string, string> post, CallBack callBack)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(URL, form);
        state = State.Posting;
        StartCoroutine(MakeRequest(www, callBack));
    }

    /// <summary>
    /// The callback runs only if parsing gave a node whose error entry compares equal to null, so
    /// replies carrying an error field are dropped without notice; state returns to Idle either
    /// way.
    /// </summary>
    IEnumerator GetRequest(WWW response, CallBack callBack)
    {
        yield return response;

        state = State.Responded;

        JSONNode responseJSON = JSON.Parse(response.text);

        if (responseJSON != null && responseJSON["error"] == null)
        {
            if (callBack != null)
                callBack(responseJSON);
        }

        state = State.Idle;
    }
    IEnumerator MakeRequest(WWW response, CallBack callBack)
    {
        yield return response;

        state = State.Responded;

        JSONNode responseJSON = JSON.Parse(response.text);

        if (responseJSON != null && responseJSON["error"] == null)
        {
            if (callBack != null)
                callBack(responseJSON);
        }

        state = State.Idle;
    }
    /// <summary>
    /// Each result row overwrites userJSON and pushes its chips and user id to GamePlayController,
    /// so the last row is kept. facebookID and username are not read from the reply but set to
    /// empty and guest.
    /// </summary>
    void ProcessUserjson(string jsonString)
    {
        MyDebug.Log(jsonString);
        JsonData itemData = JsonMapper.ToObject(jsonString);
        MyDebug.Log("Count: XXXXXXXXXXXXXXXXXXXXXXXXX " + itemData["result"].Count);

        int i;
        for (i = 0; i < itemData["result"].Count; i++)
        {
            MyDebug.Log("Usaer ID XXX");

            userJSON.userID = int.Parse(itemData["result"][i]["userID"].ToString());

            MyDebug.Log("Usaer ID YYY");
            userJSON.facebookID = string.Empty;

            userJSON.login_type = itemData["result"][i]["login_type"].ToString();

            MyDebug.Log("Usaer ID ZZZ");
            userJSON.device_token = itemData["result"][i]["device_token"].ToString();

            MyDebug.Log("Usaer ID LLL");
            userJSON.username = "guest";

            userJSON.room_id = int.Parse(itemData["result"][i]["room_id"].ToString());

            MyDebug.Log("Usaer ID MMM");
            userJSON.userChips = long.Parse(itemData["result"][i]["userChips"].ToString());

            MyDebug.Log("Usaer ID NNNN");
            userJSON.totalSho = int.Parse(itemData["result"][i]["sho_points"].ToString());

            MyDebug.Log("Usaer ID OOO");
            userJSON.totalHammer = int.Parse(itemData["result"][i]["hammer_points"].ToString());


            MyDebug.Log("Player XXXXXX :  "+userJSON.userID );
            GamePlayController._instance.myMoney = userJSON.userChips;
            GamePlayController._instance.updateUserChips();

            GamePlayController._instance.playeruserid = userJSON.userID.ToString();

            MyDebug.Log("Player ID :  "+userJSON.userID);
        }
       
    }
    /// <summary>
    /// As in UpdateRoomjson the rows share one RoomData and the last wins, but it is always
    /// appended, so an empty result adds a RoomData with room_id 0.
    /// </summary>
    void ProcessRoomjson(string jsonString)
    {
        RoomData response = new RoomData();
        JsonData itemData = JsonMapper.ToObject(jsonString);
        for (int i = 0; i < itemData["result"].Count; i++)
        {
            response.room_id = int.Parse(itemData["result"][i]["room_id"].ToString());
            response.name = itemData["result"][i]["name"].ToString();
            response.joined_players = int.Parse(itemData["result"][i]["joined_players"].ToString());
            response.max_players = int.Parse(itemData["result"][i]["max_players"].ToString());
            response.table_id = int.Parse(itemData["result"][i]["table_id"].ToString());
        }
        list_roomInfo.Add(response);
    }
    /// <summary>
    /// Sends the status number as text and the name from the last registration; the device id goes
    /// under userID rather than device_token.
    /// </summary>
    public void UpdatePlayerDetail(int status, string roomid)
    {
        string url = String.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "room_one");
        form.AddField("status", status.ToString());

        form.AddField("player_name", currentusername);

        form.AddField("room_id", roomid);
        string deviceId = SystemInfo.deviceUniqueIdentifier;

        if (FB.IsLoggedIn)
            deviceId = FacebookBind.instance.localid;
        form.AddField("userID", deviceId);

        MyDebug.Log(" UPDATE CHIPSSSSSSSSSS  SENYT");
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }
    /// <summary>
    /// The caller must start this coroutine. When the request reports no error, the raw reply text
    /// is passed to handler through EventSender.
    /// </summary>
    public IEnumerator SwitchRoom(string roomid,Action<string> handler) {
        string url = String.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "switchtable");

        string deviceId = SystemInfo.deviceUniqueIdentifier;

        if (FB.IsLoggedIn)
            deviceId = FacebookBind.instance.localid;
        form.AddField("userID", deviceId);
        form.AddField("room_id", roomid);

        WWW www = new WWW(url, form);
        yield return www;
        if (www.error == null)
        {
            EventSender.SendEvent(handler, www.data);
        }

    }

    /// <summary>
    /// Sends new chip, hammer and sho totals for this device's user; userJSON itself is not changed
    /// here.
    /// </summary>
    public void UpdateUserChips(long updatedChips, int updateHammer, int updateSho)
    {
        MyDebug.Log(" UPDATE CHIPSSSSSSSSSS ");
        MyDebug.Log(" SSSSSSSSSSSSS  UPDATE USER CHIPSSSSSSSSSSSSSSSSSSSSSSSSS   SSSSSSSSSSS   "+updatedChips);
        MyDebug.Log(" UPDATE CHIPSSSSSSSSSS ");

        
        string chips = updatedChips.ToString();
        string url = String.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "Update_chips");
        form.AddField("userChips", chips);
        form.AddField("hammer_points", updateHammer.ToString());
        form.AddField("sho_points", updateSho.ToString());
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (FB.IsLoggedIn)
            deviceId = FacebookBind.instance.localid;
        form.AddField("device_token", deviceId);

        MyDebug.Log(" UPDATE CHIPSSSSSSSSSS  SENYT");
        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }
    /// <summary>
    /// Asks the server for a room with one joined player and a maximum of five, with id as
    /// table_id. The reply goes through RoomCallManager into list_roomInfo, and the 0.2 second wait
    /// only delays the end of this coroutine.
    /// </summary>
    IEnumerator CreateNewRoom(string name,int id)
    {
        MyDebug.Log("name XXXXXXXXXXXXX  MMMMMMMMMM   " + name);
        WWWForm Roomform = new WWWForm();
        Roomform.AddField("action", "add_room");

        Roomform.AddField("name", name);
        Roomform.AddField("joined_players", 1);
        Roomform.AddField("max_players", 5);
        Roomform.AddField("table_id", id.ToString());
        string url = String.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/room.php";
        else
            url = "https://203.0.113.7/apis/room.php";

        Get(url, Roomform, RoomcallBack);
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Names the room from the current UTC tick count and gives it the next id after the cached
    /// rooms (three cached give 4), then makes it roomInfo. The returned object is not added to
    /// list_roomInfo; the server's reply adds its own entry.
    /// </summary>
    public RoomData CreateNewRoom(int roomType)
    {
        var newItem = new RoomData();
        newItem.name = DateTime.UtcNow.Ticks.ToString();
        newItem.room_id = list_roomInfo.Count + 1;

        this.roomInfo = newItem;
        

        StartCoroutine(CreateNewRoom(newItem.name,roomType ));
      
        return newItem;
    }

    /// <summary>
    /// Takes the position of the first empty room and looks it up as room_id position + 1: rooms
    /// [id 1 with 3 players, id 2 with 0] return room 2. With no empty room it looks for room_id 1,
    /// giving null if no room has that id.
    /// </summary>
    public RoomData CheckAssignRoom()
    {
        int roomid = 1;
        for (int i = 0; i < list_roomInfo.Count; i++)
        {
            if (list_roomInfo[i].joined_players == 0)
            {
                roomid = i + 1;//Id Assigned.                
                break;
            }
        }
        var foundRoom = list_roomInfo.Where(s => s.room_id == roomid).FirstOrDefault();
        return foundRoom;
    }
    /// <summary>
    /// Picks the first room with the most players, so counts 2, 4, 4 give the second room. An empty
    /// list gives null, which is also stored in roomInfo.
    /// </summary>
    public RoomData FindRoomForMe()
    {
        int maxJoinedPlayers = list_roomInfo.Count == 0 ? 0 : list_roomInfo.Max(x => x.joined_players);
        var foundRoom = list_roomInfo.Where(s => s.joined_players == maxJoinedPlayers).FirstOrDefault();
        roomInfo = foundRoom;
        return foundRoom;
    }
    /// <summary>
    /// Registers a guest named test1234 with this device's id, without loading the user record
    /// afterwards.
    /// </summary>
    public void SetData()
    {
        string url = string.Empty;
        if (IsLive)
            url = "https://cardgame.example/tmp/apis/registration.php";
        else
            url = "https://203.0.113.7/apis/registration.php";

        WWWForm form = new WWWForm();
        form.AddField("action", "register");
        form.AddField("facebookID", "");
        form.AddField("login_type", "guest");
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (FB.IsLoggedIn)
        {
            deviceId = FacebookBind.instance.localid;
        }
        form.AddField("device_token", deviceId);
        form.AddField("username", "test1234");

        WWW www = new WWW(url, form);
        StartCoroutine(WaitForRequest(www));
    }
    
    /// <summary>
    /// Only waits for the request to finish; the reply is never read.
    /// </summary>
    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;
    }
    /// <summary>
    /// After a successful registration request with a parsable reply, GetUserData runs whatever
    /// success value came back; a request error or unparsable reply ends the chain.
    /// </summary>
    IEnumerator UserWaitForRequest(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            JSONNode message = JSON.Parse(www.data);
            if (message != null)
            {
                if (message["success"].ToString() == "0")
                {
                    GetUserData();
                }
                else
                {
                    GetUserData();
                }
            }
        }
    }
    /// <summary>
    /// Sends the pin held in GamePlayController with roomID as roomType; a WWW starts its request
    /// when built, and this reply is not awaited.
    /// </summary>
    public void addPrivateTableNumber(int roomID){
		string url = String.Empty;
		if (IsLive)
			url = "https://cardgame.example/tmp/apis/registration.php";
		else
			url = "https://203.0.113.7/apis/registration.php";
		
		WWWForm form = new WWWForm();
		form.AddField("action", "add_pin");

		
		form.AddField("pin", GamePlayController._instance.GeneratedCode);

		form.AddField("roomType", roomID);
		string deviceId = SystemInfo.deviceUniqueIdentifier;

		if (FB.IsLoggedIn)
			deviceId = FacebookBind.instance.localid;
		form.AddField("device_token", deviceId);
		
		WWW www = new WWW(url, form);
	}

	/// <summary>
	/// waitForChecking writes the server's answer into GamePlayController.privateTableCode.
	/// </summary>
	public void checkPrivateTableNumber(long pin){
		string url = String.Empty;
		if (IsLive)
			url = "https://cardgame.example/tmp/apis/registration.php";
		else
			url = "https://203.0.113.7/apis/registration.php";
		
		WWWForm form = new WWWForm();
		form.AddField("action", "check_pin");

		form.AddField("pin", pin.ToString());

		WWW www = new WWW(url, form);
		StartCoroutine("waitForChecking",www);

	}
	/// <summary>
	/// Removes the pin currently in GamePlayController.GeneratedCode; the reply is not awaited.
	/// </summary>
	public void deletePrivateTableNumber(){
		string url = String.Empty;
		if (IsLive)
			url = "https://cardgame.example/tmp/apis/registration.php";
		else
			url = "https://203.0.113.7/apis/registration.php";
		
		WWWForm form = new WWWForm();
		form.AddField("action", "remove_pin");

		
		form.AddField("pin", GamePlayController._instance.GeneratedCode);

		WWW www = new WWW(url, form);
	}

	/// <summary>
	/// The reply must be a plain integer: "1234" stores 1234, and any other text makes TryParse
	/// store 0.
	/// </summary>
	IEnumerator waitForChecking(WWW www){
		yield return www;
		
		int.TryParse(www.text, out GamePlayController._instance.privateTableCode);
	
	}
}
