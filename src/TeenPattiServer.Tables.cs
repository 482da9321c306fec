/*
 * Connects the game client to a PlayerIO multiplayer service. It sends profile and purchase
 * messages over the current room connection, keeps per-player private table numbers in the
 * "PrivateTable" BigDB table, maps game types to table names, joins or creates rooms, and clears
 * the saved room in the "BootIn" table. Most calls are asynchronous: they store a handler in a
 * field (loaddatahandler, pvttableaction, resetroomleavehandler, conroomaction) and a later
 * callback fires it through EventSender, so a second call made before the first callback replaces
 * the handler. Room entry runs LoadGameRoom, then ConnectGamePlayRoomById, then the SearchRoomA
 * callback, then JoinRoomCalled half a second later. A successful join replaces pioconnection and
 * currentclient and resets the leave and switch flags.
 */
using UnityEngine;
using PlayerIOClient;

public partial class TeenPattiServer : MonoBehaviour
{
/// <summary>
/// Passes the cached server-player profile to LoadPlayerDB. fbkey is passed as both the player id
/// and the id argument, so the receiver gets the same key twice.
/// </summary>
public void SendUserDetailToServer()
	{
	LoadPlayerDB(fbkey,Singleton<PlayerProfile>.Instance.teenpattiserverplayer.coinstring,Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chipstring,
	        fbkey,Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername,Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestid,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.guestname,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookid,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.facebookname,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.hammer,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.shoes,
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.tableids,    
	        Singleton<PlayerProfile>.Instance.teenpattiserverplayer.avatarid);
	}
	
	
	/// <summary>
	/// The handler is only stored here, not called. With no connection, both the message and the
	/// handler are dropped.
	/// </summary>
	public void LeaveTeenPattiPlayer(System.Action leavehandler=null)
	{
		if(pioconnection!=null)
		{
			leavehandleraction=leavehandler;
			pioconnection.Send("LobbyLeave",1);
		}
	}

	/// <summary>
	/// PlayerIO message arguments are positional, so this parameter order is the contract with the
	/// receiving side. Nothing is sent without a connection.
	/// </summary>
	public void LoadPlayerDB(string playerid,string coin,string chips,string id,string playername,string guestid,string guestname,string fbid,string fbname
	,int hammer,int shoes,string tableid,int avatarid)
	{
		if(pioconnection!=null)
		{
		pioconnection.Send("LoadPlayerDB",playerid,coin,chips,id,playername,guestid,guestname,fbid,fbname,hammer,shoes,
			                   tableid,avatarid);
		}
	}

	/// <summary>
	/// Loads, or creates, the player's PrivateTable row keyed by fbkey and mirrors it into
	/// teenpattitabledatas. The handler receives "LoadPrivateTables" on success and
	/// "ErrorLoadPrivateTables" on failure. If currentclient is null, the handler is still stored
	/// but is never called.
	/// </summary>
	public void LoadPrivateTableClientDB(System.Action<string> handler=null)
	{
		loaddatahandler=handler;
		if(currentclient!=null)
		{
		currentclient.BigDB.LoadOrCreate("PrivateTable",fbkey,delegate (DatabaseObject x)
		                                {
			// A null object fires no handler at all.
			if(x!=null)
			{
				// A new row from LoadOrCreate has no properties, so a Count above one is taken to
				// mean the table fields were already written.
				if(x.Count>1)
				{
					Singleton<PlayerProfile>.Instance.teenpattitabledatas=new TeenPattiPlayerTableDatas();
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1=x.GetDouble("Tone");
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2=x.GetDouble("Ttwo");
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3=x.GetDouble("Tsevenfive");
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4=x.GetDouble("Tfiftylakh");
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.id=x.GetString("Id");
					if(loaddatahandler!=null)
					{
						EventSender.SendEvent<string>(loaddatahandler,"LoadPrivateTables");
					}
				}
				else
				{
					// Zero marks a slot as having no table yet; SaveTableID(int) allocates a
					// number only for zero slots.
					x.Set("Tone",0d);
					x.Set("Ttwo",0d);
					x.Set("Tsevenfive",0d);
					x.Set("Tfiftylakh",0d);
					x.Set("Id",fbkey);
						
					// The save runs without a callback, so the local copy below is filled without
					// waiting for the save to finish.
					x.Save();
					
					Singleton<PlayerProfile>.Instance.teenpattitabledatas=new TeenPattiPlayerTableDatas();
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1=0d;
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2=0d;
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3=0d;
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4=0d;
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.id=fbkey;
					
					if(loaddatahandler!=null)
					{
						EventSender.SendEvent<string>(loaddatahandler,"LoadPrivateTables");
					}
				}
			}
		},delegate ( PlayerIOError error) {

			EventSender.SendEvent<string>(loaddatahandler,"ErrorLoadPrivateTables");
		});
		}
	}
	
	/// <summary>
	/// Resolves the private table number for one of four slots. A cached nonzero number goes
	/// straight to the handler. Otherwise the next free number is computed from an index query and
	/// then persisted through SaveTableID(string), which fires the handler.
	/// </summary>
	public void SaveTableID(int tablecode,System.Action<double> pvttablehandler=null)
	{
		pvttableaction=pvttablehandler;
		double dataid=0f;
		tablecodea=tablecode;
		string queryname=string.Empty;
		playertableid=0d;
		// Each code picks a base number, a BigDB index, the row field and the cached slot; for
		// example, code 1 gives 22222, "ptwothousand", "Ttwo" and tableid2. Any other code leaves
		// dataid at 0 and queryname empty, and inputdata keeps its previous value.
		switch(tablecode)
		{
		case 0:
			dataid=11111;
			queryname="pthousand";
			inputdata="Tone";
			playertableid=Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1;
			break;
		case 1:
			dataid=22222;
			queryname="ptwothousand";
			inputdata="Ttwo";
			playertableid=Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2;
			break;
		case 2:
			dataid=33333;
			queryname="psevenfive";
			inputdata="Tsevenfive";
			playertableid=Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3;
			break;
		case 3:
			dataid=44444;
			queryname="pfiftylakh";
			inputdata="Tfiftylakh";
			playertableid=Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4;
			break;
		}

		// A slot that already holds a number is reused, with no database access.
		if(playertableid!=0d)
		{
			if(pvttableaction!=null)
			{
				EventSender.SendEvent<double>(pvttableaction,playertableid);
			}
		}
		else
		{
		// The base is kept in a field because the query callback runs after this method returns
		// and reads dtabledata and inputdata then.
		dtabledata=dataid;
		if(currentclient!=null&&pioconnection!=null)
		{
			// The arguments are table, index, no path, no start, no stop, and a limit of five rows
			// in index order.
			currentclient.BigDB.LoadRange ("PrivateTable",queryname,null,null,null,5,delegate (DatabaseObject[] result) {
				double nextid=dtabledata;
				// Rows owned by this player are passed over, but nextid still takes their value.
				// At the first row owned by someone else, nextid becomes that row's value plus one
				// and the loop stops. For example, a first foreign row holding 11111 gives 11112,
				// and no rows at all leave the base, 11111.
				for(int i=0;i<result.Length;i++)
				{
					nextid=result[i].GetDouble(inputdata);
					string id=result[i].GetString("Id");
					if(id.Equals(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid))
					{
					}
					else
					{
						nextid=nextid+1f;
						break;
					}
				}
				// Any result whose string form is shorter than five characters, such as 0 or 1234,
				// falls back to the base number.
				if(nextid.ToString().Length<5)
				{
					nextid=dtabledata;
				}
				if(nextid==0d)
				{
					nextid=dtabledata;
				}
				// The result goes into the slot that matches the field chosen by the tablecode
				// switch.
				switch(inputdata)
				{
				case "Tone":
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1=nextid;
					break;
				case "Ttwo":
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2=nextid;
					break;
				case "Tsevenfive":
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3=nextid;
					break;
				case "Tfiftylakh":
					Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4=nextid;
					break;
				}

				// playertableid is the value the save callback later hands to pvttableaction.
				playertableid=nextid;
				SaveTableID(inputdata);
			});
		}
		}
	}

	public void LoadReferalData()
	{
	}

	private void ReferalSetNew()
	{
		SetReferalID();
	}

	/// <summary>
	/// Rewrites all four cached table numbers and Id on the player's row in one save, so every slot
	/// changed locally is persisted together.
	/// </summary>
	private void SaveTableID(string fieldname)
	{
		if(currentclient!=null)
		{
		currentclient.BigDB.LoadOrCreate("PrivateTable",fbkey,delegate (DatabaseObject x)
		                                {
			if(x!=null)
			{
				x.Set("Tone",Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid1);
				x.Set("Ttwo",Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid2);
				x.Set("Tsevenfive",Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid3);
				x.Set("Tfiftylakh",Singleton<PlayerProfile>.Instance.teenpattitabledatas.tableid4);
				x.Set("Id",fbkey);
				
				x.Save();
				
				// The handler fires once the save has been issued; it does not wait for the save
				// to complete.
				if(pvttableaction!=null)
				{
					EventSender.SendEvent<double>(pvttableaction,playertableid);
				}
			}
		},delegate ( PlayerIOError error) {
			// Failures are reported through the string handler from LoadPrivateTableClientDB, not
			// through pvttableaction.
			EventSender.SendEvent<string>(loaddatahandler,"ErrorLoadPrivateTables");
		});
		}
	}

	/// <summary>
	/// Sets coni to the account number and fills playerserver with that account's ids and name. It
	/// clears FacebookID so that GuestID carries the account id, then connects using a separate
	/// address string.
	/// </summary>
	private void User4Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		coni=4;
		playerserver.playstoreid="user4";
		playerserver.playstorename="user4";
		playerserver.emailid="user4@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user4@gmail.com");
	}
	
	private void User5Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;

		coni=5;
		playerserver.playstoreid="user5";
		playerserver.playstorename="user5";
		playerserver.emailid="user5@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user5@example.com");
	}
	
	/// <summary>
	/// Same sequence as the fixed-string variants, with every string built from usernumber;
	/// changing that one local switches the account.
	/// </summary>
	private void User8Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		int usernumber=8;
		coni=8;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}

	
	private void User7Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		int usernumber=7;
		coni=7;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User6Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;

		coni=6;
		playerserver.playstoreid="user6";
		playerserver.playstorename="user6";
		playerserver.emailid="user6@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user6@gmail.com");
	}
	
	private void User2Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		coni=2;
		playerserver.playstoreid="user2";
		playerserver.playstorename="user2";
		playerserver.emailid="user2@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user2@gmail.com");
		
	}
	
	private void User9Operation()
	{
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		int usernumber=9;
		coni=9;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User18Operation()
	{
		int usernumber=18;
		coni=18;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User17Operation()
	{
		int usernumber=17;
		coni=17;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}

	private void User16Operation()
	{
		int usernumber=16;
		coni=16;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User15Operation()
	{
		int usernumber=15;
		coni=15;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User14Operation()
	{
		int usernumber=14;
		coni=14;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User13Operation()
	{
		int usernumber=13;
		coni=13;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User12Operation()
	{
		int usernumber=12;
		coni=12;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User11Operation()
	{
		int usernumber=11;
		coni=11;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}
	
	private void User10Operation()
	{
		int usernumber=10;
		coni=10;
		LoginPage p= Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
		playerserver.playstoreid="user"+usernumber;
		playerserver.playstorename="user"+usernumber;
		playerserver.emailid="user"+usernumber+"@test.com";
		FacebookID="";
		GuestID=playerserver.playstoreid;
		ConnectButtonID("user"+usernumber+"@gmail.com");
	}

	/// <summary>
	/// Closes only the current connection; other entries in connections are handled by LeaveMenuOp.
	/// </summary>
	private void Disconnect()
	{
		if(pioconnection!=null)
		{
			pioconnection.Disconnect();
		}
	}
	
	public void MainPlayerAdd(string playerid,string emailid,string username,string passwordval)
	{
		
	}
	
	/// <summary>
	/// Both strings go out unchanged as the two arguments of "AndroidInAppValidation". They are
	/// dropped when there is no connection.
	/// </summary>
	public void SendInAppValidation(string data1,string data2)
	{
		if(pioconnection!=null)
		{
			
			pioconnection.Send("AndroidInAppValidation",data1,data2);
		}
	}	

	/// <summary>
	/// Sends a message with no arguments, and only when a connection exists.
	/// </summary>
	public void SendFakeInApp()
	{
		if(pioconnection!=null)
		{
			
			pioconnection.Send("FakeInApp");
		}
	}	



	
	
	/// <summary>
	/// The connecting page is shown first. Room loading starts only when the current connection
	/// reports Connected; otherwise that page stays up and nothing else happens.
	/// </summary>
	public void ConnectGamePlayRoom(GAMETYPE gtype,System.Action handle=null)
	{
		Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));	
		if(pioconnection.Connected)
		{
			// An empty callback is passed on, so conroomaction becomes a no-op delegate and handle
			// is not used.
			LoadGameRoom(gtype,(x)=>{});
		}
	}

	public void ConnectToLobby(System.Action<string> handler=null)
	{
		TeenPattiSimpleLobbyConnect(handler);
	}

	/// <summary>
	/// Disconnects every listed connection except the current one, then removes null entries from
	/// the list.
	/// </summary>
	private void LeaveMenuOp()
	{
		for(int i=0;i<connections.Count;i++)
		{
			if(connections[i]!=null&&connections[i]!=pioconnection)
			{
				connections[i].Disconnect();
			}
		}
		
		for(int i=0;i<connections.Count;i++)
		{
			if(connections[i]==null)
			{
				connections.RemoveAt(i);
			}
		}

	}

	/// <summary>
	/// Looks up a room for currentTablename. When the lookup returns, it leaves the lobby, clears
	/// the lobby and room flags, and schedules the cleanup and join steps.
	/// </summary>
	public void ConnectGamePlayRoomById()
	{	
		SearchRoomA(currentTablename,delegate(string x) {
			if(pioconnection!=null)
			{
				pioconnection.Send("LobbyLeave",1);
			}
			isLobbyConnected=false;
			isRoomConnected=false;
			// Cleanup waits one second and the join waits half a second. If the join has already
			// replaced pioconnection when LeaveMenuOp runs, the old lobby connection is the one
			// disconnected.
			Invoke ("LeaveMenuOp",1f);
			// An empty lookup result marks the room as full, so JoinRoomCalled creates a new room
			// instead of joining one. This method only ever sets isRoomFull to true.
			if(string.IsNullOrEmpty(x))
			{
				isRoomFull=true;
			}
			else
			{
				currentglobalid=x;
			}
			// When the lookup result is empty, this copies whatever currentglobalid held from
			// before.
			switchroomnamea=currentglobalid;
			Invoke("JoinRoomCalled",0.5f);

		});
	}

	/// <summary>
	/// Chooses between creating a room for the current table and joining the found room id, based
	/// on the flag set in the search callback.
	/// </summary>
	private void JoinRoomCalled()
	{
		if(isRoomFull)
		{
			Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
			CreateRoomByType(currentTablename,null);
		}
		else
		{
			CallJoinRoom(currentglobalid);
		}
	}

	/// <summary>
	/// Caches the gameplay viewer in rtest the first time, tells it the game type, stores the
	/// callback, then maps the game type to a table name. Public types go to
	/// ConnectGamePlayRoomById and the four private types go to CreatePrivateRoomByID. A type with
	/// no branch only updates rtest and the stored callback.
	/// </summary>
	private void LoadGameRoom(GAMETYPE gtype,System.Action<string> connectroomaction=null)
	{
		if (rtest==null) {
			rtest = Singleton<Displayer>.Instance.GetTargetViewer (typeof(GamePlayThreeCard)) as GamePlayThreeCard;
		}
		// rtest is looked up only while it is null, so later calls reuse the same viewer instance.
		rtest.HammerShoesType (gtype);
		conroomaction=connectroomaction;
		if(gtype==GAMETYPE.PN200)
		{
			currentTablename="PN2001";
			ConnectGamePlayRoomById();
		}
		if(gtype==GAMETYPE.PN500)
		{
			currentTablename="PN5001";
			ConnectGamePlayRoomById();
		}

		if(gtype==GAMETYPE.NO_LIMIT_THOUSANDBOOT)
		{
			currentTablename="NLTHOUSAND";
			ConnectGamePlayRoomById();
		}

		if(gtype==GAMETYPE.NO_LIMIT_TENTHOUSANDBOOT)
		{
			currentTablename="NLTENTHOUSAND";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.NO_LIMIT_ONELAKH)
		{
			currentTablename="NLLAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.NO_LIMIT_TENLAKH)
		{
			currentTablename="NLTENLAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.NO_LIMIT_TWENTYFIVELAKH)
		{
			currentTablename="NLTFIVELAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.NO_LIMIT_ONECRORE)
		{
			currentTablename="NLCRORE";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_FIXED_THOUSAND)
		{
			currentTablename="VRTHOUSAND";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_FIXED_TENTHOUSAND)
		{
			currentTablename="VRTENTHOUSAND";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_NOLIMIT_FIVELAKH)
		{
			currentTablename="VRNLFIVELAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_NOLIMIT_TWENTYFIVELAKH)
		{
			currentTablename="VRNLTFLAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_NOLIMIT_ONECRORE)
		{
			currentTablename="VRNLOC";
			ConnectGamePlayRoomById();
		}

		if(gtype==GAMETYPE.VVIP)
		{
			currentTablename="VVIP";
			ConnectGamePlayRoomById();
		}
		
		// The private branches connect only when pvttableid is already set; see
		// CreatePrivateRoomByID.
		if(gtype==GAMETYPE.PVT_THOUSAND)
		{
			currentTablename="PRIVATETHOUSAND";
			CreatePrivateRoomByID();
		}
		if(gtype==GAMETYPE.PVT_TWOTHOUSAND)
		{
			currentTablename="PRIVATETWOTHOUSAND";
			CreatePrivateRoomByID();
		}
		if(gtype==GAMETYPE.PVT_SEVENFIVEHUNDRED)
		{
			currentTablename="PRIVATESEVENFIVEHUNDRED";
			CreatePrivateRoomByID();
		}
		if(gtype==GAMETYPE.PVT_FIVELAKH)
		{
			currentTablename="PRIVATEFIVELAKH";
			CreatePrivateRoomByID();
		}
		if(gtype==GAMETYPE.NO_LIMIT_TWOFIFTY)
		{
			currentTablename="NLTWOFIFTY";
			ConnectGamePlayRoomById();
		}
		if(gtype==GAMETYPE.NO_LIMIT_FIVETHOUSAND)
		{
			currentTablename="NLFIVETHOUSAND";
			ConnectGamePlayRoomById();
		}
		if(gtype==GAMETYPE.NO_LIMIT_FIFTYTHOUSAND)
		{
			currentTablename="NLFIFTYTHOUSAND";
			ConnectGamePlayRoomById();
		}
		if(gtype==GAMETYPE.NO_LIMIT_FIVELAKH)
		{
			currentTablename="NLFIVELAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_FIXED_TWOFIFTY)
		{
			currentTablename="VRNLTWOFIFTY";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_NO_LIMIT_TENLAKH)
		{
			currentTablename="VRNLTENLAKH";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_FIXED_FIVETHOUSAND)
		{
			currentTablename="VRNLFIVETHOUSAND";
			ConnectGamePlayRoomById();
		}
		
		if(gtype==GAMETYPE.VARIATION_NO_LIMIT_FIFTYTHOUSAND)
		{
			currentTablename="VRNLFIFTYTHOUSAND";
			ConnectGamePlayRoomById();
		}
		
		// VARIATION_NO_LIMIT_FIVELAKH maps to the same table name as VARIATION_NOLIMIT_FIVELAKH.
		if(gtype==GAMETYPE.VARIATION_NO_LIMIT_FIVELAKH)
		{
			currentTablename="VRNLFIVELAKH";
			ConnectGamePlayRoomById();
		}
	}
	
	/// <summary>
	/// Registers registerid as a push endpoint on gameclient. Both callbacks are empty, so neither
	/// success nor failure is reported, and nothing happens without a client.
	/// </summary>
	public void RegisterDevice()
	{
		if(gameclient!=null)
		{
			gameclient.Notifications.RegisterEndpoint("google-cloud-messaging",registerid,null,true,delegate () {
			
			},delegate (PlayerIOError error) {
			});
		}
	}

	
	/// <summary>
	/// With an empty pvttableid nothing happens, and when reached through ConnectGamePlayRoom the
	/// connecting page stays shown.
	/// </summary>
	public void CreatePrivateRoomByID()
	{
		if(!string.IsNullOrEmpty(pvttableid))
		{
			PrivateTableCreateRoomByType(null);
		}
	}
	
	/// <summary>
	/// Joins an existing room by id without creating one. On success the new connection becomes
	/// current, is recorded by hash in pioconnectiondatas and in connections, the menus are hidden
	/// and the gameplay view is shown. On failure the table name is cleared and the saved boot-in
	/// values are emptied.
	/// </summary>
	public void AutoJoinRoom(string roomname,string tablename)
	{
		instance.currentTablename=tablename;
		gameclient.Multiplayer.JoinRoom(roomname, null, delegate (Connection connection) 
		{
			infomsg="Joined Room.";
			islock=false;
			// pioconnection must be assigned before the handlers below, since they are attached
			// through it.
			pioconnection=connection;
			pioconnectiondatas.Add(connection.GetHashCode().ToString());
			connections.Add(connection);
			Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
			pioconnection.OnMessage += handlemessage;
			pioconnection.OnDisconnect+=Disconnection;
			joinedroom=true;
			currentclient=gameclient;
			currentgameplayroom=roomname;
			isgameConnected=true;
			disconnected=false;
			Singleton<Displayer>.Instance.Hide(typeof(VariationPanel));
			Singleton<Displayer>.Instance.Hide(typeof(NoLimitPage));
			Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			Singleton<Displayer>.Instance.Display(typeof(GamePlayThreeCard));
			// Resets coni to 1, replacing any account number set by the UserNOperation methods.
			coni=1;
			connectedroomname=roomname;
			isRoomConnected=true;
			isreconnecting=false;
			isSwitchTable=false;
			isGameLeave=false;
			isswitchleave=false;
			isSwitchTable=false;
		}, delegate (PlayerIOError error) {
			infomsg=error.ToString();
			// Goes through the static instance, as the assignment before the join does.
			instance.currentTablename=string.Empty;
			BootInSave(string.Empty,null,null);
		});
	}

	/// <summary>
	/// CreateJoinRoom uses roomname as the room id and currentTablename as the room type, so the
	/// table name must be set before calling. Unlike AutoJoinRoom, success does not show the
	/// gameplay view, and failure only records the message.
	/// </summary>
	public void JoinRoom(string roomname)
	{
		isswitchleave=false;
		showswitch=false;
		isleave=false;
		if(gameclient==null)
		{
			MyDebug.Log("Game Client is nullify ");
		}
		gameclient.Multiplayer.CreateJoinRoom(roomname,currentTablename,true,null,null, delegate (Connection connection) 
		{
			infomsg="Joined Room.";
			gameplayrooms.Clear();
			islock=false;
			pioconnection=connection;
			pioconnectiondatas.Add(connection.GetHashCode().ToString());
			connections.Add(connection);
			Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
			pioconnection.OnMessage += handlemessage;
			pioconnection.OnDisconnect+=Disconnection;
			joinedroom=true;
			currentclient=gameclient;
			currentgameplayroom=roomname;
			isgameConnected=true;
			disconnected=false;
			Singleton<Displayer>.Instance.Hide(typeof(VariationPanel));
			Singleton<Displayer>.Instance.Hide(typeof(NoLimitPage));
			Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			coni=1;
			connectedroomname=roomname;
			isRoomConnected=true;
			isreconnecting=false;
			isSwitchTable=false;
			isGameLeave=false;
			isswitchleave=false;
			isSwitchTable=false;
			// playingroomid and gameplayrooms are both emptied on each successful join.
			playingroomid.Clear();
		}, delegate (PlayerIOError error) {
			infomsg=error.ToString();
		});
	}

	/// <summary>
	/// Runs the reset with no completion handler.
	/// </summary>
	private void ResetGameLeave()
	{
		ResetGameLeave(null);
	}

	/// <summary>
	/// Clears the saved room in the player's BootIn row while a live connection exists. The handler
	/// fires only after a successful save. When there is no live connection, only isGameLeave is
	/// cleared and the stored handler is never called.
	/// </summary>
	private void ResetGameLeave(System.Action handler=null)
	{
		resetroomleavehandler=handler;
		if(pioconnection!=null&&pioconnection.Connected)
		{
		currentclient.BigDB.LoadOrCreate("BootIn",fbkey,delegate (DatabaseObject x) 
		{
			if(x!=null)
            {
                // An existing row keeps this device as DeviceID, while a newly created row gets an
                // empty DeviceID.
                if(x.Count>0)
                {
                    x.Set("RoomID","");
                    x.Set("Roomname","");
                    x.Set("DeviceID",currentdevicelogin);
                }
                else
                {
                    x.Set("RoomID","");
                    x.Set("Roomname","");
                    x.Set("DeviceID","");
                }
                
                // Passing true saves with optimistic locking, so a row changed elsewhere since it
                // was loaded fails with StaleVersion instead of being overwritten.
                x.Save(true,delegate {
                    isGameLeave=false;
					isswitchleave=false;
					showswitch=false;
					isleave=false;
                    if(resetroomleavehandler!=null)
                    {
                        EventSender.SendEvent(resetroomleavehandler);
                    }
                },delegate(PlayerIOError error) {
                    // Only a StaleVersion failure clears the leave flags; any other save error
                    // leaves them set.
                    if(error.ErrorCode==PlayerIOClient.ErrorCode.StaleVersion)
                    {
                        isswitchleave=false;
						showswitch=false;
						isleave=false;
                        isGameLeave=false;
                    }
                });
            }
        },delegate(PlayerIOError error) {
			
            isswitchleave=false;
			showswitch=false;
			isleave=false;
			isGameLeave=false;
			Debug.Log("Error v3 "+error.ToString());
        });
		}
		else
		{
			isGameLeave=false;

		}
	}
}
