/*
 * Reads and rewrites player records in the "UserDetails" BigDB table, lists and picks multiplayer
 * rooms, and sends short messages to the server over the open connection. The three record editors
 * (SaveOtheruserDetailsA, NonVipLimitSet, SetFestRewardDB) share one pattern: load the record
 * keyed by fbkey, copy every stored field into a PlayerDBSave, then write them all back with a new
 * chips value. That value is mirrored into the numeric "LChips" field. SaveDB stores its arguments
 * in the shared winnerdb field, which SetWinnerID writes out later on the main thread. Room
 * searches keep their callbacks in fields (roominfohandler, loadhandler, newroomaction), so each
 * reply goes to whichever callback was stored most recently.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using PlayerIOClient;
using UnityEngine;
using UnityEngine.UI;

public partial class TeenPattiServer : MonoBehaviour {

	/// <summary>
	/// Sets the stored chip balance of the fbkey record to chips and reports the save result
	/// through successhandler. The handler is never called when the connection, game client or
	/// current client is null, or when the record fails the field check below. chips must parse as
	/// a double for "LChips", or Parse throws before anything is saved.
	/// </summary>
	public void SaveOtheruserDetailsA(string chips,Action<bool> successhandler=null)
	{
		if (pioconnection != null && gameclient != null && currentclient != null) {
			
		
			// LoadOrCreate returns an empty new object when no record exists. The Count and
			// "chips" checks below skip that case, so only records that already hold a balance are
			// written.
			gameclient.BigDB.LoadOrCreate ("UserDetails", fbkey, delegate(DatabaseObject x) {
				if (x != null) {
						
					PlayerDBSave player = new PlayerDBSave ();
					// Requires at least two properties and a "chips" field, which means the record
					// is an existing player record. Empty or partly created records fall through
					// without saving.
					if (x.Count>0 && x.Count>1 && x.Contains("chips")) {
						player.chips = x.GetString ("chips");
						player.coins = "0";
						player.playername = x.GetString ("PlayerName");
						player.facebookid = x.GetString ("FbId");
						player.id = x.GetString ("Id");
						player.guestid = x.GetString ("GuestID");
						player.guestname = x.GetString ("GuestName");
						player.facebookname = x.GetString ("FbName");
						player.bonustime = x.GetDateTime ("DateTime");
						player.hammer  = x.GetInt("Hammer");
						player.shoes = x.GetInt("Shoes");
						player.tableids = x.GetString ("TableIds");
						player.avatarid = x.GetInt("AvatarID");
						player.dailybonus = x.GetDateTime ("DailyBonus");
						player.createdDate = x.GetDateTime ("CreatedDate");
						player.isBlocked = x.GetBool("IsBlock");
						player.nolimitplayed = x.GetInt("NoLimitPlayed");
						player.variationplayed = x.GetInt("VariationPlayed");
						player.adscounter = x.GetInt("AdsCounter");

						// Records saved before the referral field existed have no "ReferalCode",
						// so the value defaults to 0 instead of calling GetDouble on a missing
						// key.
						if (x.Contains("ReferalCode")) {
							player.referalid = x.GetDouble ("ReferalCode");
						} else {
							player.referalid = 0;
						}

						// Every field read above is written back. Only chips and "LChips" change,
						// while coins is forced to "0" and AdsCounter to 0 whatever was stored.
						x.Set ("coins", string.Empty+player.coins);
						x.Set ("chips", string.Empty+chips);
						x.Set ("Id", player.id);
						x.Set ("PlayerName",player.playername);
						x.Set ("GuestID", player.guestid);
						x.Set( "GuestName",player.guestname);
						x.Set ("FbId", player.facebookid);
						x.Set( "FbName", player.facebookname);
						x.Set( "Hammer", player.hammer);
						x.Set ("Shoes",player.shoes);
						x.Set ("TableIds",player.tableids);
						x.Set ("AvatarID",player.avatarid);
						x.Set( "LChips",double.Parse(chips));
						x.Set( "DateTime", player.bonustime);
						x.Set( "CreatedDate", player.createdDate);
						x.Set( "DailyBonus", player.dailybonus);
						x.Set( "IsBlock", player.isBlocked);
						x.Set( "NoLimitPlayed", player.nolimitplayed);
						x.Set("VariationPlayed",player.variationplayed);
						x.Set("AdsCounter",0);
						x.Set ("ReferalCode", player.referalid);

						//Server user db save
						x.Save (true, delegate {
							EventSender.SendEvent(successhandler,true);
						}, 
							delegate (PlayerIOError error ) {
								EventSender.SendEvent(successhandler,false);
							}
						);
					}
				}
			});
		}
	}

	/// <summary>
	/// Overwrites the fbkey record's chip balance with nonviplimitval, using the same
	/// load-copy-rewrite steps as SaveOtheruserDetailsA.
	/// </summary>
	void NonVipLimitSet()
	{
		Debug.Log ("AAA "+nonviplimitval);
		if (pioconnection != null && gameclient != null && currentclient != null) {

			gameclient.BigDB.LoadOrCreate ("UserDetails", fbkey, delegate(DatabaseObject x) {
				if (x != null) {

					PlayerDBSave player = new PlayerDBSave ();
					if (x.Count>0 && x.Count>1 && x.Contains("chips")) {
						player.chips = x.GetString ("chips");
						player.coins = "0";
						player.playername = x.GetString ("PlayerName");
						player.facebookid = x.GetString ("FbId");
						player.id = x.GetString ("Id");
						player.guestid = x.GetString ("GuestID");
						player.guestname = x.GetString ("GuestName");
						player.facebookname = x.GetString ("FbName");
						player.bonustime = x.GetDateTime ("DateTime");
						player.hammer  = x.GetInt("Hammer");
						player.shoes = x.GetInt("Shoes");
						player.tableids = x.GetString ("TableIds");
						player.avatarid = x.GetInt("AvatarID");
						player.dailybonus = x.GetDateTime ("DailyBonus");
						player.createdDate = x.GetDateTime ("CreatedDate");
						player.isBlocked = x.GetBool("IsBlock");
						player.nolimitplayed = x.GetInt("NoLimitPlayed");
						player.variationplayed = x.GetInt("VariationPlayed");
						player.adscounter = x.GetInt("AdsCounter");

						if (x.Contains("ReferalCode")) {
							player.referalid = x.GetDouble ("ReferalCode");
						} else {
							player.referalid = 0;
						}

						x.Set ("coins", string.Empty+player.coins);
						x.Set ("chips",string.Empty+nonviplimitval);
						x.Set ("Id", player.id);
						x.Set ("PlayerName",player.playername);
						x.Set ("GuestID", player.guestid);
						x.Set( "GuestName",player.guestname);
						x.Set ("FbId", player.facebookid);
						x.Set( "FbName", player.facebookname);
						x.Set( "Hammer", player.hammer);
						x.Set ("Shoes",player.shoes);
						x.Set ("TableIds",player.tableids);
						x.Set ("AvatarID",player.avatarid);
						// nonviplimitval is converted to text and parsed back so that "LChips"
						// holds a double matching the string written to "chips".
						x.Set( "LChips",double.Parse(nonviplimitval.ToString()));
						x.Set( "DateTime", player.bonustime);
						x.Set( "CreatedDate", player.createdDate);
						x.Set( "DailyBonus", player.dailybonus);
						x.Set( "IsBlock", player.isBlocked);
						x.Set( "NoLimitPlayed", player.nolimitplayed);
						x.Set("VariationPlayed",player.variationplayed);
						x.Set("AdsCounter",0);
						x.Set ("ReferalCode", player.referalid);


						x.Save(true,delegate{
							// isvvipcheck makes the follow-up run once: the first successful save
							// sends details to the server, shows the popup and writes a table
							// record, and later saves only store the balance.
							if(!isvvipcheck)
							{
								isvvipcheck = true;
								SendUserDetailToServer();
								Debug.Log("DATAT BBB ");
								// Setting isPassMessage here also suppresses the festival popup in
								// SetFestRewardDB for as long as the flag stays true.
								isPassMessage = true;
								Displayer.Instance.Display(typeof(PopupPanelPage));
								PopupPanelPage popup = Displayer.Instance.GetTargetViewer (typeof(PopupPanelPage)) as PopupPanelPage;
								popup.PassMessageWithTitle ("Information", "You are not a VIP member of GTP game . your amount "+TeenPattiUtils.convertToLacsAndCrores(nonviplimitval)+" Chips .");

								TeenPattiServer.instance.CreateTableRecord(
									"Not Vip so come to "+TeenPattiUtils.AddCommasOrConvertToLAndCr(nonviplimitval)
								);
							}
						},delegate(PlayerIOError error ) {
							// Failed saves are only logged, and only when the error is
							// StaleVersion; other errors are dropped without a message.
							if(error.ErrorCode == ErrorCode.StaleVersion) {
								Debug.Log("PlayerIO Errror " + error.Message);
							}
						});
					}
				}
			});
		}
	
	}

	#region server function manage

	/// <summary>
	/// Lists up to 50 rooms of the given type with no search criteria and passes the array to
	/// roominfos, or null on error. The handler is kept in roominfohandler, so a second call before
	/// the first reply routes both results to the newer handler.
	/// </summary>
	void SearchRoom(string typeofroom, Action<RoomInfo[]> roominfos)
	{
		roominfohandler = roominfos;

		if (currentclient != null) {
			currentclient.Multiplayer.ListRooms (typeofroom, null, 50, 0, delegate (RoomInfo[] roomarray) {
				EventSender.SendEvent<RoomInfo[]>(roominfohandler,roomarray);	
			},
				delegate (PlayerIOError error) {
					EventSender.SendEvent<RoomInfo[]>(roominfohandler,null);	
				}
			);
		}
	}

	/// <summary>
	/// Orders tables with the most online players first. OrderByDescending is a stable sort, so
	/// tables with equal counts keep their listed order.
	/// </summary>
	void SortRoomIdByUsers()
	{
		tables = tables.OrderByDescending(x=>x.onlineplayers).ToList();
	}

	/// <summary>
	/// Rebuilds tables from up to 1000 rooms of the given type, sorts them by player count and then
	/// signals true on loadhandler.
	/// </summary>
	void GamePlaySearchRoom(string typeofroom,Action<bool> success = null)
	{
		loadhandler = success;

		Dictionary<string,string> dic = new Dictionary<string, string>(){
			{"maxplayers",maxplayer}
		};

		// With isKey false the search criteria are dropped and rooms of every maxplayers value are
		// listed.
		if (isKey == false) {
			dic = null; 
		}

		if (currentclient != null) {

			currentclient.Multiplayer.ListRooms (typeofroom,dic, 1000, 0, delegate (RoomInfo[] roomarray) {



				// The list is cleared only inside the success callback, so a failed search leaves
				// the previous tables in place and loadhandler is never called.
				tables.Clear();
				foreach (RoomInfo roominfo in roomarray) {

					TableRoomData rm = new TableRoomData ();
					rm.roomid = roominfo.Id;
					// Each RoomData value is parsed as an int and written to maxplayers, so the
					// last entry wins; a room with no entries keeps onlineplayers and maxplayers
					// at their defaults. A value that is not a number makes int.Parse throw inside
					// the callback.
					for (int i = 0 ; i < roominfo.RoomData.Count ; i++) {
						KeyValuePair<string,string> data = roominfo.RoomData.ElementAt (i);

						rm.onlineplayers = roominfo.OnlineUsers;
						rm.maxplayers = int.Parse (data.Value);
					}
					tables.Add (rm);
				}

				//Sort Table Based On Players
				SortRoomIdByUsers();

				EventSender.SendEvent<bool> (loadhandler, true);
			},
				delegate (PlayerIOError error) {
				}
			);
		}
	}

	/// <summary>
	/// Looks for a room other than currentgameplayroom and passes its id to roomname, or an empty
	/// string when none is found or the listing fails.
	/// </summary>
	[ContextMenu("SearchRoom")]
	void SearchRoomA(string typeofroom,Action<string> roomname)
	{
		Dictionary<string,string> dic = new Dictionary<string, string>(){
			{"maxplayers",maxplayer}
		};

		newroomaction = roomname;

		if (isKey == false) {
			dic = null; 
		}

		if (currentclient != null) {

			currentclient.Multiplayer.ListRooms (typeofroom,dic, 1000, 0, delegate (RoomInfo[] roomarray) {

				newroom = string.Empty;

				foreach (RoomInfo roominfo in roomarray) {
					for (int i = 0 ; i < roominfo.RoomData.Count ; i++) {
						KeyValuePair<string,string> data = roominfo.RoomData.ElementAt (i);
						// A room qualifies when it has fewer than 5 online users, its RoomData
						// value parses below 5 and it is not the current room. For example, 3
						// users with value "4" in room "B" while playing in "A" qualifies. The
						// break only ends the inner loop, so a later qualifying room replaces an
						// earlier one.
						if(roominfo.OnlineUsers <5 && int.Parse(data.Value) < 5  && !currentgameplayroom.Equals(roominfo.Id))
						{
							newroom = roominfo.Id;
							break;
						}
					}
				}

				EventSender.SendEvent<string>(newroomaction,newroom);
			},
				delegate (PlayerIOError error) {
					EventSender.SendEvent<string>(newroomaction,string.Empty);
				}
			);
		}
	}
	#endregion

	#region "Pass All data from Client To Server and Server To Client "
	/// <summary>
	/// Each Send method below does nothing when pioconnection is null, so calls made before
	/// connecting or after losing the connection are silently dropped.
	/// </summary>
	public void SendCardSeen(){
		if (pioconnection != null) {
			pioconnection.Send ("Seen",1);
		}
	}

	public void SendInApp(string chips,int hammer,int shoes) {
		if (pioconnection != null) {
			pioconnection.Send ("InAppAdd",chips,hammer,shoes);
		}
	}

	public void SendGetBackDetail() {
		if (pioconnection != null) {

		}
	}

	public void SendBroadcastData() {
		if(pioconnection!=null ) {
			pioconnection.Send("BroadcastData",1);
		}
	}

	/// <summary>
	/// Sends the configured hundred-bonus amount under the same "VideoAdsstr" message as
	/// SendVideoAdd, with zero hammer and shoes.
	/// </summary>
	public void SendHundredBonus() {
		if (pioconnection != null) {
			LoadResources resources = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
			pioconnection.Send ("VideoAdsstr", resources.defaultvalues.hundredbonus,0,0);
		
		}
	}

	public void AddrewardedVideo(){

		if (pioconnection != null && gameclient != null && currentclient != null) {
			LoadResources resources = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
			string bonusamount = resources.defaultvalues.videobonus;
		}
	}
	
	public void SendVideoAdd() {
		Debug.Log ("VIDEO ADS SEND ");
		if (pioconnection != null) {
			
			LoadResources resources = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
			pioconnection.Send ("VideoAdsstr", resources.defaultvalues.videobonus,0,0);
		}
	}

	/// <summary>
	/// Reports the game room while a game is connected and the lobby room otherwise. Nothing is
	/// sent when the chosen name is null or empty.
	/// </summary>
	public void SendLobbyInfo() {
		if (pioconnection != null) {
			if (isgameConnected) {
				if (!string.IsNullOrEmpty (currentgameplayroom)) {
					pioconnection.Send ("LobbyClientRoom", currentgameplayroom);
				}
			} else {
				if (!string.IsNullOrEmpty (lobbyroominfo)) {
					pioconnection.Send ("LobbyClientRoom", lobbyroominfo);
				}
			}
		}
	}

	public void SendGameRoomInfo() {
		if (pioconnection != null && !string.IsNullOrEmpty (connectedroomname)) {
			pioconnection.Send ("ClientGameRoom", connectedroomname);
		}
	}
	public void SendShoesDeductAmount(int amount) {
		if(pioconnection != null)  {
			pioconnection.Send ("ShoesDeduct"	,amount);
		}
	}
	public void SendHammerDeductAmount(int amount) {
		if(pioconnection != null)  {
			pioconnection.Send ("HammerDeduct"	,amount);
		}
	}
	public void SendCutMembershipAmount() {
		if(pioconnection != null)  {
			pioconnection.Send ("CutMemberShipAmount"	);
		}
	}
	public void SendMemberShipTable() {
		if(pioconnection != null)  {
					pioconnection.Send ("CheckMemberShipBuy"	);
			}
	}
	public void SendServerConnected() {
		if(pioconnection != null)  {

		}
	}
	#endregion

	/// <summary>
	/// Runs every frame. While isLocalNetTest is set, queued messages are discarded each frame and
	/// the internet flag is held false. While isSwitchTable is set, messages are discarded and
	/// SwitchOperation is called on every frame until the flag is cleared elsewhere.
	/// </summary>
	private void Update()
	{
		if (isLocalNetTest) {
			msgList.Clear ();
			TeenPattiInternet.instance.isinternetavailable = false;
		}

		if (isSwitchTable) {
			msgList.Clear ();
			rtest.SwitchOperation ();
		}
	}

	public void SendOpenPanel(string dataa) {
		if (pioconnection != null) {
			pioconnection.Send ("OpenPanel",1,dataa);
		}
	}

	public void TakeLeaveMenu() {

		if (leavehandleraction != null) {
			EventSender.SendEvent(leavehandleraction);
		}
	}

	/// <summary>
	/// Copies the given player values into winnerdb so that SetWinnerID can write them to the
	/// record keyed by playerid.
	/// </summary>
	public void SaveDB(string playerid,string chips,string coin,string playername,string guestid,
		string guestname,string facebookid,string fbname,DateTime bonustime,int hammer,int shoes,string tableids,
		int avatarid,DateTime createdtime,DateTime dailybonus,bool isplayerblocked,
		int nolimitplayed,int variationplayed,int adscounter,double referalid) {
		
		winnerdb = new PlayerDBSave ();
		winnerdb.uniqueid = playerid;
		winnerdb.chips = chips;
		winnerdb.coins = coin;
		winnerdb.playername = playername;
		winnerdb.guestid = guestid;
		winnerdb.guestname = guestname;
		winnerdb.facebookid = facebookid;
		winnerdb.facebookname = fbname;
		winnerdb.bonustime = bonustime;
		winnerdb.hammer = hammer;
		winnerdb.shoes = shoes;
		winnerdb.tableids = tableids;
		winnerdb.bonustime = bonustime;
		winnerdb.avatarid = avatarid;
		winnerdb.createdDate = createdtime;
		winnerdb.dailybonus = dailybonus;
		winnerdb.isBlocked = isplayerblocked;
		winnerdb.nolimitplayed = nolimitplayed;
		winnerdb.variationplayed = variationplayed;
		winnerdb.adscounter = adscounter;
		winnerdb.referalid = referalid;
		// Invoke is a Unity API, so the writes are queued to the main thread. SetWinnerID runs at
		// once and again after 2, 4 and 6 seconds. Each run reads winnerdb at that moment, so a
		// new SaveDB call within those 6 seconds changes what the remaining writes store.
		ExecuteOnMainThread.Enqueue (delegate {
			SetWinnerID ();
			Invoke("SetWinnerID",2);
			Invoke("SetWinnerID",4);
			Invoke("SetWinnerID",6);
		});
	}

	public void SendRewardDayChips() {
		if (pioconnection != null) {
			pioconnection.Send ("RewardDayChips",1);
		}
	}

	/// <summary>
	/// Sends the local day of the month, from 1 to 31, taken from the device clock.
	/// </summary>
	public void SendRewardDBCheckDate() {
		if (pioconnection != null) {
			pioconnection.Send ("RewardDBTrueFalse",DateTime.Now.Day);
		}
	}

	/// <summary>
	/// Loads the fbkey record after login. A nonzero referral code makes the menu show as logged
	/// in. Any non-empty record then sends details and boots the menu, while an empty record only
	/// sends details.
	/// </summary>
	public void LoaduserDetail() {
		if (pioconnection != null && gameclient != null) {

			gameclient.BigDB.LoadOrCreate ("UserDetails", fbkey, delegate(DatabaseObject x) {
				if (x != null) {
					if(x.Count >0) {

						double referalcode = 0;
						if(x.Contains("ReferalCode")) {
							referalcode = x.GetDouble("ReferalCode");
						} else {
							referalcode = 0;
						}
						

						// A record missing "ReferalCode" gets 0 and skips the menu setup. Example:
						// a stored code of 42 shows the menu, and an absent code does not.
						if(referalcode!=0) {

							MenuPage menupage = Displayer.Instance.GetTargetViewer (typeof(MenuPage)) as MenuPage;
							menupage.SetPlayerNameChips(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername,
								Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer,
								Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes);

							EventSender.SendEvent(lobbyhandler,"CONNECT");

							Displayer.Instance.Hide (typeof(ConnectingPage));
							Displayer.Instance.Hide (typeof(LoginPage));

							string chips = x.GetString ("chips");

							string record = "PlayerDetail Login "+fbkey+" , chips " + chips;

							menupage.SetPlayerDetail (fbkey,chips,"0",x.GetString ("PlayerName"),x.GetString ("GuestID"),
								x.GetString ("GuestName"),x.GetString ("FbId"),x.GetString ("FbName"),
								x.GetInt("Hammer"),x.GetInt("Shoes"),x.GetString ("TableIds"),x.GetInt("AvatarID"),referalcode);



							Displayer.Instance.Display (typeof(MenuPage));
							// Connections are compared by their hash code as a string. Every entry
							// in connections except the current one is disconnected, so only this
							// connection stays open.
							currentconnectionid = pioconnection.GetHashCode ().ToString ();
							for (int i = 0; i < connections.Count; i++) {
								if (connections [i] != null) {
									if (!connections [i].GetHashCode ().ToString ().Equals (currentconnectionid)) {
										connections [i].Disconnect ();
									}
								}
							}

							// isFirstTimedeviceid makes the device details go out only on the
							// first successful load.
							if (isFirstTimedeviceid == false) {
								isFirstTimedeviceid = true;
								LoginPage login = Displayer.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
								login.SendDeviceDetail ();
							}

							CreateTableRecord (record);
						}

						SendUserDetailToServer();

						MenuBootInLoad();
					} else {
						SendUserDetailToServer();
					}
				}
			}, delegate(PlayerIOError error) {
				Debug.Log ("Error Msg " + error.Message.ToString ());
			});

		}
	}

	/// <summary>
	/// Writes winnerdb to the record keyed by its uniqueid, skipping empty records. The load error
	/// is logged, and a failed save is ignored.
	/// </summary>
	private void SetWinnerID() {
		if (pioconnection != null && gameclient != null) {
			gameclient.BigDB.LoadOrCreate ("UserDetails", winnerdb.uniqueid, delegate(DatabaseObject x) {
				if (x != null) {
					if(x.Count>0 ){

						// A negative balance is stored as "0". For example, "-250" becomes "0",
						// and "1200" is kept. chips must parse as a decimal, or this throws before
						// saving.
						if(decimal.Parse(winnerdb.chips)<0) {
							winnerdb.chips ="0";
						}

						// A blocked player's balance is always stored as "0", even when it was
						// positive.
						if(winnerdb.isBlocked) 
						{
							winnerdb.chips="0";
						}

						x.Set ("coins", "0");
						x.Set ("chips",winnerdb.chips);
						x.Set ("Id", winnerdb.uniqueid);
						x.Set ("PlayerName",winnerdb.playername);
						x.Set ("GuestID", winnerdb.guestid);
						x.Set( "GuestName",winnerdb.guestname);
						x.Set ("FbId", winnerdb.facebookid);
						x.Set( "FbName", winnerdb.facebookname);
						x.Set( "DateTime", winnerdb.bonustime);
						x.Set( "Hammer", winnerdb.hammer);
						x.Set ("Shoes",winnerdb.shoes);
						x.Set ("TableIds",winnerdb.tableids);
						x.Set ("AvatarID",winnerdb.avatarid);
						x.Set( "LChips",double.Parse(string.Empty + winnerdb.chips));
						x.Set( "CreatedDate", winnerdb.createdDate);
						x.Set( "DailyBonus", winnerdb.dailybonus);
						x.Set( "IsBlock", winnerdb.isBlocked);
						x.Set( "NoLimitPlayed", winnerdb.nolimitplayed);
						x.Set("VariationPlayed",winnerdb.variationplayed);
						x.Set("AdsCounter",winnerdb.adscounter);
						// When the value is 100000 the "ReferalCode" field is not written, and the
						// stored code keeps its earlier value.
						if(winnerdb.referalid != 100000){ 
							x.Set ("ReferalCode", winnerdb.referalid);
						}
						x.Save(true,delegate{
						},delegate(PlayerIOError error ) {
							if(error.ErrorCode == ErrorCode.StaleVersion) {
							}
						});
					}
				}
			}, delegate(PlayerIOError error) {
				Debug.Log ("PlayerIO Errror " + error.Message);
			});
		} 
	}

	/// <summary>
	/// Raises the fbkey record's chips to newrecord when newrecord is larger than the stored
	/// balance, then shows a popup for the festival amount. Unlike the other editors it does not
	/// check the connection first, so gameclient must already be set.
	/// </summary>
	void SetFestRewardDB() {
		LoadResources resources = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;

		// drewardvalue is only used for the popup text. The saved balance comes from newrecord,
		// which this method does not set.
		drewardvalue = decimal.Parse(resources.defaultvalues.festivalamount);
		gameclient.BigDB.LoadOrCreate ("UserDetails", fbkey, delegate(DatabaseObject x) {
			if (x != null) {

				PlayerDBSave player = new PlayerDBSave ();
				if (x.Count>0 && x.Count>1 && x.Contains("chips")) {
					player.chips = x.GetString ("chips");
					player.coins = "0";
					player.playername = x.GetString ("PlayerName");
					player.facebookid = x.GetString ("FbId");
					player.id = x.GetString ("Id");
					player.guestid = x.GetString ("GuestID");
					player.guestname = x.GetString ("GuestName");
					player.facebookname = x.GetString ("FbName");
					player.bonustime = x.GetDateTime ("DateTime");
					player.hammer  = x.GetInt("Hammer");
					player.shoes = x.GetInt("Shoes");
					player.tableids = x.GetString ("TableIds");
					player.avatarid = x.GetInt("AvatarID");
					player.dailybonus = x.GetDateTime ("DailyBonus");
					player.createdDate = x.GetDateTime ("CreatedDate");
					player.isBlocked = x.GetBool("IsBlock");
					player.nolimitplayed = x.GetInt("NoLimitPlayed");
					player.variationplayed = x.GetInt("VariationPlayed");
					player.adscounter = x.GetInt("AdsCounter");
	

					if (x.Contains("ReferalCode")) {
						player.referalid = x.GetDouble ("ReferalCode");
					} else {
						player.referalid = 0;
					}

					//Add Festrival code

					if(newrecord>decimal.Parse( player.chips)) 
					{
						x.Set ("coins", string.Empty+player.coins);
						x.Set ("chips",string.Empty+newrecord);
						x.Set ("Id", player.id);
						x.Set ("PlayerName",player.playername);
						x.Set ("GuestID", player.guestid);
						x.Set( "GuestName",player.guestname);
						x.Set ("FbId", player.facebookid);
						x.Set( "FbName", player.facebookname);
						x.Set( "Hammer", player.hammer);
						x.Set ("Shoes",player.shoes);
						x.Set ("TableIds",player.tableids);
						x.Set ("AvatarID",player.avatarid);
						x.Set( "LChips",double.Parse(newrecord.ToString()));
						x.Set( "DateTime", player.bonustime);
						x.Set( "CreatedDate", player.createdDate);
						x.Set( "DailyBonus", player.dailybonus);
						x.Set( "IsBlock", player.isBlocked);
						x.Set( "NoLimitPlayed", player.nolimitplayed);
						x.Set("VariationPlayed",player.variationplayed);
						x.Set("AdsCounter",0);
						x.Set ("ReferalCode", player.referalid);
						x.Save(true,delegate{
							
							Displayer.Instance.Hide(typeof(ChipsProcessPage));
							SendUserDetailToServer();
							// isPassMessage keeps the popup and table record to one showing.
							// NonVipLimitSet also sets it, which suppresses this popup.
							if(isPassMessage == false) {
								isPassMessage = true;
								
								Displayer.Instance.Display(typeof(PopupPanelPage));
								PopupPanelPage popup = Displayer.Instance.GetTargetViewer (typeof(PopupPanelPage)) as PopupPanelPage;
								popup.PassMessageWithTitle ("Festival Reward", "You got "+TeenPattiUtils.convertToLacsAndCrores(drewardvalue)+" Chips .");

								TeenPattiServer.instance.CreateTableRecord ("Festival Reward "+ TeenPattiUtils.AddCommasOrConvertToLAndCr (newrecord));
							}
						},delegate(PlayerIOError error ) {
							if(error.ErrorCode == ErrorCode.StaleVersion) {
							}
						});
					}
				}
			}
		}, delegate(PlayerIOError error) {
			Debug.Log ("PlayerIO Errror " + error.Message);
		});
	}

}
