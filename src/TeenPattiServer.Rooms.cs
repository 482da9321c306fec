/*
 * Tracks which multiplayer room and device the player is using, and joins or creates game rooms.
 * The BootIn methods load or create a database record keyed by fbkey and write RoomID, Roomname
 * and DeviceID into it. MenuBootInLoad and LoadOrCheckData compare the stored DeviceID with this
 * device: a match lets the player rejoin the stored room, and a mismatch forces a logout through
 * ResetGameLeave. The join and create methods disconnect older connections, then join through the
 * multiplayer service. Their success callbacks store the connection in pioconnection and
 * connections, attach handlemessage and Disconnection, and reset shared flags such as
 * isRoomConnected, isGameLeave and isswitchleave. Callbacks are kept in fields (vipmakehandler,
 * roomsavehandler, privatetablesuccessaction), so a second call made before the first finishes
 * replaces the earlier callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using System.Net.NetworkInformation;
using Facebook.Unity;
public partial class TeenPattiServer : MonoBehaviour
{
	
	
	/// <summary>
	/// Writes MCounter on the VVIPTables record for id, creating the record if needed, and reports
	/// true through the handler once the save succeeds. A null or empty id does nothing, and the
	/// handler is not called.
	/// </summary>
	public void MakeCheckVip(string id, bool ismake, Action<bool> ismakehandler = null)
	{
		// The load callback reads the field ismakevip, not the parameter. A later call made before
		// the load returns therefore changes the value that gets written.
		ismakevip = ismake;
		vipmakehandler = ismakehandler;
		Debug.Log("id "+id);
		if (!string.IsNullOrEmpty(id))
		{
				currentclient.BigDB.LoadOrCreate ("VVIPTables", id, delegate(DatabaseObject x) {
				    Debug.Log (x.ToString());
					// MakeCheckVip(id, true) stores 0 and MakeCheckVip(id, false) stores 3;
					// CheckVip treats exactly 3 as false.
					int val = 0;
					if(ismakevip)
					{
						val = 0;
						x.Set("MCounter",val);
					}
					else
					{
						val = 3;
						x.Set("MCounter",val);
					}
								// Saving with true uses optimistic locking, which is why the
								// record can come back with a StaleVersion error if it changed
								// after it was loaded.
								x.Save (true, delegate {
						if (vipmakehandler != null)
						{
							EventSender.SendEvent<bool>(vipmakehandler,true);
						}
						Debug.Log (x.ToString());
					}, delegate(PlayerIOError error) {
						
						// On a save failure the handler is not called, so the caller gets no
						// result; only StaleVersion errors are logged.
						if (error.ErrorCode == ErrorCode.StaleVersion) {
								
						    Debug.Log (error.Message);
                        }
					});
                     return;
                }) ;
		}
	}
	
	/// <summary>
	/// Reads MCounter from VVIPTables without creating a record. It reports false when the value is
	/// 3 and true for any other value, so a record written by MakeCheckVip(id, true) with 0 reports
	/// true. The handler shares the vipmakehandler field with MakeCheckVip.
	/// </summary>
	public void CheckVip(string id, Action< bool> ismakehandler = null)
	{
		vipmakehandler = ismakehandler;
		if (!string.IsNullOrEmpty(id))
		{
				currentclient.BigDB.Load ("VVIPTables", id, delegate(DatabaseObject x) {
								// A missing record, a record with no properties or an empty id
								// leaves the handler uncalled.
								if (x != null) {
						if (x.Count > 0) {
							int mcounter = x.GetInt("MCounter");
							
							if (vipmakehandler != null)
							{
								if(mcounter == 3)
								{
									EventSender.SendEvent<bool>(vipmakehandler,false);
								}
								else
								{
									EventSender.SendEvent<bool>(vipmakehandler,true);
								}
							}
						} 
					}
                     return;
                }) ;
		}
	}
												
	
	
	/// <summary>
	/// On menu load, reads or creates this player's BootIn record. It rejoins the stored room when
	/// the stored DeviceID matches this device, and forces a logout when it differs. It then saves
	/// the record and fires roomsavehandler.
	/// </summary>
	public void MenuBootInLoad()
	{
		LoginPage lpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
		// currentdevicelogin is taken from the LoginPage viewer, so that viewer must exist before
		// this runs; it is compared with the stored DeviceID below.
		currentdevicelogin =  lpage.deviceuniqueid;
		
		if(isGameLeave)
		{
			
		}
		// Needs a game client, an open connection and no pending game leave; otherwise the record
		// is not touched at all.
		if (gameclient!= null && pioconnection != null && !isGameLeave)
		{
			
			currentclient.BigDB.LoadOrCreate ("BootIn",fbkey, delegate(DatabaseObject x) {
				
				if (x != null)
				{
					 if (x.Count > 0) 
					{
						 string id= x.GetString("RoomID",string.Empty);
						
						

                        // roomname here is the field, not a stored value. A rejoin needs a stored
                        // RoomID, a non-empty current roomname and none of isGameLeave,
                        // isswitchleave or isleave set.
                        if (!string.IsNullOrEmpty(id)&&!string.IsNullOrEmpty(roomname)&&!isGameLeave&&!isswitchleave && !isleave)
						{
							joinroomname = x.GetString("Roomname",string.Empty);
								
							 // A record without a DeviceID property neither rejoins nor logs out.
							 if(x.Contains("DeviceID"))
							{
							 string deviceidup = x.GetString("DeviceID");
							 if(deviceidup.Equals(currentdevicelogin))
							 {
							
							 
							 // Same device: rejoin the room using the stored RoomID and Roomname.
							 AutoJoinRoom(id,joinroomname); 
							
							 }
							  else
							  {
								   // Different device: after ResetGameLeave, disconnect, clear the
								   // client references, show LoginPage over the game and shop
								   // pages, and ask the player to log out elsewhere.
								   ResetGameLeave(new Action(()=>
							 {
								 
								 	Disconnect();
							
										
						isgameConnected = false;
		                isLobbyConnected = false;
						gameclient = null;
						// gameclient and currentclient are now null, so the connection guards in
						// the BootIn methods stop further database writes until a new login sets
						// them again.
						currentclient = null;
						Singleton<Displayer>.Instance.Display(typeof(LoginPage));
						Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
						Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
						Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
						Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
						Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));
						// The popup's callback clears the room, lobby and game flags again and
						// re-shows LoginPage.
						Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup ("Please Logout from other device? ", () =>
							{
								
								
								
						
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
							
			
							 })); 
						     ResetGameLeave(new Action(()=>
							 {
								 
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
						Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup ("Please Logout from other device? ", () =>
							{
								
								
								
						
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
							
			
							 })); 
							
							
							 }
							 }
							 
						}
						
						
					} else {
						// A freshly created record gets all three keys as empty strings, so later
						// GetString and DeviceID-key checks find them.
						x.Set("RoomID",string.Empty);
						 x.Set("Roomname",string.Empty);
						  x.Set("DeviceID",string.Empty);
						
					}
					
						// The record is saved whether it was new or existing. Success fires
						// roomsavehandler, which holds the handler from the most recent BootInSave
						// call.
						x.Save (true, delegate {
						if(roomsavehandler!= null)
						{
								EventSender.SendEvent(roomsavehandler);
							}
					}, (error)=>
					{
						Debug.Log("Error Msg aaa"+error.Message.ToString());
						if (error.ErrorCode == ErrorCode.StaleVersion) {
							
                        }
					});
					
					
					return;
                };
				
				return;
            },(error)=>
			{
				// Load failures are only logged; roomsavehandler is not fired.
				Debug.Log("Error Msg a "+error.Message.ToString());
			} );
		}
		
	}
	
///////////////////////////////////////	
	
	public void ClientSaveRoom(string roomid)
	{
		// Stores the current room in this player's BootIn record. RoomID is set to roomid,
		// Roomname to currentTablename or empty, and DeviceID to this device; isSaved is set once
		// the save succeeds.
		LoginPage lpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
		bootindeviceid = lpage.deviceuniqueid;
		if (gameclient!= null && pioconnection != null)
		{
			
			// The guard checks gameclient and pioconnection, but the database call goes through
			// currentclient, which the join callbacks set equal to gameclient.
			currentclient.BigDB.LoadOrCreate ("BootIn",
											 fbkey, delegate(DatabaseObject x) 
					{
				if (x != null) {
						if (x.Count > 0) {
						
						// ClientSaveRoom("") writes an empty RoomID and Roomname but still writes
						// this device's DeviceID, so the record stays claimed by this device.
						x.Set("RoomID",roomid);
						if(string.IsNullOrEmpty(roomid))
						{
						x.Set("Roomname",string.Empty);
						x.Set("DeviceID",bootindeviceid);
						
							
						}
						else
						{
							
						x.Set("Roomname",instance.currentTablename);
						x.Set("DeviceID",bootindeviceid);	
							
						}
						
						} else {
						
						// A new record receives exactly the same three fields as an existing one.
						x.Set("RoomID",roomid);
						if(string.IsNullOrEmpty(roomid))
						{
						x.Set("Roomname",string.Empty);
						x.Set("DeviceID",bootindeviceid);
						}
						else
						{
							
						x.Set("Roomname",instance.currentTablename);
						x.Set("DeviceID",bootindeviceid);
						}
					
						
					}
						x.Save (true,() =>
			        	{
						
						
					 
						 // isSaved becomes true only on a successful save; CallJoinRoomInvoke
						 // resets it to false after each join.
						 isSaved = true;
						
						
						}, delegate(PlayerIOError error) {
						
						if (error.ErrorCode == ErrorCode.StaleVersion) {
								
                        }
					});
					
					
					};
            },(error)=>
			{
				// Load errors are only logged, and isSaved stays unchanged.
				Debug.Log("Error Msg "+error.Message.ToString());
				
				
			} );
		}
		
        
	}
	
	
	
	/// <summary>
	/// Writes the same three BootIn fields as ClientSaveRoom. It then clears isswitchleave,
	/// showswitch and isleave and fires handler and handler2 on three paths: a successful save, a
	/// StaleVersion save error and a load error. Without a connection it only clears the three
	/// flags, and neither handler fires.
	/// </summary>
	public void BootInSave(string roomid, Action handler = null,Action handler2 = null)
	{
		
		// The device id is cached in bootindeviceid, and LoginPage is consulted only while that
		// field is empty.
		if(string.IsNullOrEmpty(bootindeviceid))
		{
					LoginPage lpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
		bootindeviceid = lpage.deviceuniqueid;
		}
	
		// handler is kept in roomsavehandler, which MenuBootInLoad's save also fires.
		roomsavehandler = handler;
		if (gameclient!= null && pioconnection != null)
		{
			
			
			currentclient.BigDB.LoadOrCreate ("BootIn",
											  fbkey, delegate(DatabaseObject x)
					{
				if (x != null) {
						if (x.Count > 0) {
						 LoginPage lpage1 = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
						x.Set("RoomID",roomid);
                        if(string.IsNullOrEmpty(roomid))
						{
						x.Set("Roomname",string.Empty);
						x.Set("DeviceID",bootindeviceid);
						
							
						}
						else
						{
							
						// A non-empty roomid takes its Roomname from instance.currentTablename, so
						// the table name must already be set for the current room.
						x.Set("Roomname",instance.currentTablename);
							x.Set("DeviceID",bootindeviceid);
						}
						

						} else {
					        LoginPage lpage2 = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
						
						x.Set("RoomID",roomid);
						if(string.IsNullOrEmpty(roomid))
						{
						x.Set("Roomname",string.Empty);
							x.Set("DeviceID",bootindeviceid);
							
							
						}
						else
						{
							
						x.Set("Roomname",instance.currentTablename);
							x.Set("DeviceID",bootindeviceid);
							
							
						}
						
						}
						// On success handler fires before handler2; on the StaleVersion error path
						// the order is reversed.
						x.Save (true, delegate {
							
							isswitchleave = false;
							showswitch = false;
							isleave = false;
						
						if(roomsavehandler!= null)
						{
								EventSender.SendEvent(roomsavehandler);
							} 
							
							
							if(handler2 != null)
							{
								EventSender.SendEvent(handler2);
							}
							
					
					}, (error)=>
					{
                  
						// Save errors other than StaleVersion leave the leave flags set and call
						// neither handler.
						if (error.ErrorCode == ErrorCode.StaleVersion) {
							isswitchleave = false;
							showswitch = false;
							isleave = false;
							if(handler2 != null)
							{
								EventSender.SendEvent(handler2);
							}
							if(roomsavehandler!= null)
						{
								EventSender.SendEvent(roomsavehandler);
							}
                        }
						
					});
					
					
					};
            },(error)=>
			{
						    
							// A load failure still clears the flags and fires both handlers, so
							// callers always continue after a failed load.
							isswitchleave = false;
							showswitch = false;
							isleave = false;
						
				Debug.Log("Error Msg "+error.Message.ToString());
				
				if(handler2 != null)
							{
								EventSender.SendEvent(handler2);
							}
							if(roomsavehandler!= null)
						{
								EventSender.SendEvent(roomsavehandler);
							}
				
			} );
		}
		else
		{
			
						    
							// No connection: only the leave flags are reset.
							isswitchleave = false;
							showswitch = false;
							isleave = false;
		}
		
	}

	/// <summary>
	/// Loads this player's BootIn record without creating it and checks whether another device owns
	/// it. If another device does, it forces a logout; either way it records this device as the
	/// owner and saves.
	/// </summary>
	public void LoadOrCheckData()
	{
		LoginPage lpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
		currentdevicelogin =  lpage.deviceuniqueid;
		
		if (gameclient!= null && pioconnection != null)
		{
			
			// Load is used here, so a missing record produces x == null, and nothing is written or
			// saved.
			currentclient.BigDB.Load ("BootIn",
									  fbkey, delegate(DatabaseObject x) {
				
				if (x != null)
				{
					 if (x.Count > 0) 
					{
						bool isdeviceid = false;
                        // The device check runs only for records with more than two properties. A
                        // record holding RoomID, Roomname and DeviceID has a count of 3 and is
                        // checked, while a count of 1 or 2 skips straight to the save.
                        if(x.Count > 2)
						{
							
							// isdeviceid becomes true when any property key contains the text
							// DeviceID; KeySelector and ValueSelector build the key and value
							// pairs.
							var dict = x.ToDictionary(KeySelector, ValueSelector);
							
							for(int i = 0; i <dict.Count; i++)
							{
								if(dict.ElementAt(i).Key.Contains("DeviceID"))
								{
									isdeviceid = true;
									
								}
							}
							if(isdeviceid)
							{
							string deviceidup = x.GetString("DeviceID");
						
							// DeviceID is overwritten before the comparison, but deviceidup still
							// holds the stored value. The save below therefore claims the record
							// for this device even when a logout is forced.
							x.Set("DeviceID",lpage.deviceuniqueid);
							if(deviceidup.Equals(currentdevicelogin))
							{
							}
							else
							{
								
								// An empty stored DeviceID, as written into fresh records, counts
								// as unclaimed and does not force a logout.
								if(!string.IsNullOrEmpty(deviceidup))
								{
									
								ResetGameLeave(new Action(()=>
							 {
								 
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
						Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup ("Please Logout from other device? ", () =>
							{
								
								
								
						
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
							
			
							 })); 
						     ResetGameLeave(new Action(()=>
							 {
								 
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
						Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup ("Please Logout from other device? ", () =>
							{
								
								
								
						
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
							
			
							 })); 
								}
							 }
							}
						} 
					}
					else
					{
						// A record with no properties gets the three keys as empty strings before
						// it is saved.
						x.Set("RoomID",string.Empty);
						 x.Set("Roomname",string.Empty);
						 x.Set("DeviceID",string.Empty);
						
					}
				
					
					// Save results are ignored on both paths.
					x.Save (true, delegate {
						
					}, (error)=>
					{
						
						if (error.ErrorCode == ErrorCode.StaleVersion) {
							
                        }
					});
				};
				
				return;
            },(error)=>{} );
		}
		
	} 
	
	
	
	
	
	/////////////////////////////////////////////////////////////////////////
	public void CreateAndJoinRoom(string roomname)
	{
		// Creates the room, or joins it if it already exists, using roomname as the id and
		// currentTablename as the room type. rtest must already be set because the callback reads
		// rtest.hidedobject.
		gameclient.Multiplayer.CreateJoinRoom (roomname, currentTablename, true, null, null, (connection) => {
			
			infomsg = "Joined Room.";
			// Clears the cached room list only after the join succeeds.
			gameplayrooms.Clear();
			islock= false;
			pioconnection = connection;
			// Handlers are attached to each new connection; messages then reach handlemessage and
			// drops reach Disconnection.
			pioconnection.OnMessage += handlemessage;
			pioconnection.OnDisconnect += Disconnection;
			
			joinedroom= true;
			currentclient = gameclient;
			currentgameplayroom = roomname;
			// Each connection is tracked in connections so that the next join can disconnect it.
			pioconnectiondatas.Add(connection.GetHashCode().ToString());
			connections.Add(connection);
			Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
			isgameConnected = true;
			disconnected = false;
			Singleton<Displayer>.Instance.Hide(typeof(VariationPanel));
			Singleton<Displayer>.Instance.Hide(typeof(NoLimitPage));
			Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			
			// The gameplay view is shown only when rtest.hidedobject is inactive.
			if(!rtest.hidedobject.activeSelf)
			{
				
			Singleton<Displayer>.Instance.Display(typeof(GamePlayThreeCard));
				
			}
			coni = 1;
			connectedroomname = roomname;
			isRoomConnected = true;
			isGameLeave = false;
			isswitchleave = false;
			isSwitchTable = false;
			
			
			playingroomid.Clear();
			
		},(error) => {
			// On failure only infomsg changes, and every connection flag keeps its previous value.
			infomsg = error.ToString();
		});
	}
	
	
	
	
	/// <summary>
	/// Disconnects every tracked connection and the current one, then joins roomname. The success
	/// callback restores the gameplay view and flags, fires the rejoin action and requests game
	/// state from the server.
	/// </summary>
	public void CallJoinRoomInvoke(string roomname)
	{
		// Connections are disconnected but stay in the list; each successful join adds one more
		// entry.
		for(int i = 0; i < connections.Count; i++)
		{
			if(connections[i]!= null)
			{
				connections[i].Disconnect();
			}
		}
		
		if (pioconnection != null  && pioconnection.Connected)
		{
			
			pioconnection.Disconnect();
		}
		 isgamesearch = false;
		connectedroomname = roomname;
		// fbkey is refreshed from the current profile so later BootIn reads and writes use this
		// player's key.
		fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;
	
		   rtest = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard))
		   as GamePlayThreeCard;
		   
		    gpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage))
		   as GamePlayMenuPage;
		
		// When IsTestingLocal is set, joins go to a development server endpoint instead of the
		// live service.
		if(IsTestingLocal)
		{
			 gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		gameclient.Multiplayer.JoinRoom(roomname, null, (connection) => {
			infomsg = "Joined Room.";
			islock= false;
			pioconnection = connection;
			pioconnectiondatas.Add(connection.GetHashCode().ToString());
			connections.Add(connection);
			Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
			pioconnection.OnMessage += handlemessage;
			pioconnection.OnDisconnect += Disconnection;
			
			
			
			joinedroom= true;
			currentclient = gameclient;
			currentgameplayroom = roomname;
			isgameConnected = true;
			disconnected = false;
			Singleton<Displayer>.Instance.Hide(typeof(VariationPanel));
			Singleton<Displayer>.Instance.Hide(typeof(NoLimitPage));
			Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			if(!rtest.hidedobject.activeSelf)
			{
				
			Singleton<Displayer>.Instance.Display(typeof(GamePlayThreeCard));
				
			}
			isreconnecting = false;
			
			
			 // rtest.rejoinaction fires after the gameplay view may have been shown, so its
			 // listeners run with the view active.
			 EventSender.SendEvent(rtest.rejoinaction);
			
			coni = 1;
			connectedroomname = roomname;
			isRoomConnected = true;
			isLobbyConnected = false; 
			disconnected = false;
			isSwitchTable = false;
			isGameLeave = false;
			isswitchleave = false;
			showswitch = false;
			isleave = false;
			// Resetting isSaved means only a ClientSaveRoom that completes after this join sets it
			// true again.
			isSaved = false;
			
			
			playingroomid.Clear();
			
			// The game-state request is sent immediately and again two seconds later. Invoke calls
			// the method by name, so renaming SendGetBackDetail breaks the delayed call.
			SendGetBackDetail();
			
			Invoke("SendGetBackDetail",2f); 
			LoginPage lpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage))as LoginPage;
		    // Reports this device's id to OtherDeviceLogin, which depends on LoginPage being
		    // available.
		    OtherDeviceLogin(lpage.deviceuniqueid);
			
			
			
		},(error) => {
			// Join failures only set infomsg.
			infomsg = error.ToString();
			
});
	}
	
	
	
	public void CallJoinRoom(string roomname)
	{
		// Queues the join on ExecuteOnMainThread instead of running it in the caller, such as a
		// CreateRoom callback.
		ExecuteOnMainThread.Enqueue(() =>
		                           {
		CallJoinRoomInvoke(roomname);
		});
	}

	/// <summary>
	/// Joins a private table by room id. It reports true or false through successjoinhandler, and
	/// unlike CallJoinRoomInvoke it clears the lobby and room flags first and does not request game
	/// state.
	/// </summary>
	public void PrivateTableJoinRoom(string roomname,Action<bool> successjoinhandler = null)
	{
		isLobbyConnected= false;
		isRoomConnected= false;
		
		for(int i = 0; i < connections.Count; i++)
		{
			if(connections[i]!= null)
			{
				connections[i].Disconnect();
			}
		}
		
		// Drops null entries from connections after the live ones have been disconnected.
		for(int i = 0; i < connections.Count; i++)
		{
			if(connections[i] == null)
			{
                connections.RemoveAt(i);
			}
		}
		
		connectedroomname = roomname;
		// The handler is stored in privatetablesuccessaction, so overlapping calls report through
		// the most recent handler.
		privatetablesuccessaction = successjoinhandler;
		fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;
	
		   rtest = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard))
		   as GamePlayThreeCard;
		   
		    gpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage))
		   as GamePlayMenuPage;
		
		if(IsTestingLocal)
		{
			 gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
		
		gameclient.Multiplayer.JoinRoom(roomname, null, (connection) => {
			infomsg = "Joined Room.";
			islock= false;
			pioconnection = connection;
			pioconnection.OnMessage += handlemessage;
			pioconnection.OnDisconnect += Disconnection;
			
			joinedroom= true;
			currentclient = gameclient;
			currentgameplayroom = roomname;
			pioconnectiondatas.Add(connection.GetHashCode().ToString());
			connections.Add(connection);
			Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
			isgameConnected = true;
			disconnected = false;
			Singleton<Displayer>.Instance.Hide(typeof(VariationPanel));
			Singleton<Displayer>.Instance.Hide(typeof(NoLimitPage));
			Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
			Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
			if(!rtest.hidedobject.activeSelf)
			{
				
			Singleton<Displayer>.Instance.Display(typeof(GamePlayThreeCard));
			
				
					
			}
			isreconnecting = false;
			
			
			 EventSender.SendEvent(rtest.rejoinaction);
			
			coni = 1;
			connectedroomname = roomname;
			isRoomConnected = true;
			isLobbyConnected = false; 
			disconnected = false;
			isSwitchTable = false;
			isGameLeave = false;
			
			
			
			
			
			
			isSwitchTable = false;
			isGameLeave = false;
			isswitchleave = false;
			isSwitchTable = false;
			
			playingroomid.Clear();
			// Success is reported only after the flags are reset and playingroomid is cleared.
			EventSender.SendEvent<bool>(privatetablesuccessaction,true);
			
			
			
		},(error) => {
			infomsg = error.ToString();
			// Failure reports false through the same stored handler.
			EventSender.SendEvent<bool>(privatetablesuccessaction,false);
			
});
	}
	
	/// <summary>
	/// Disconnects, shows ConnectingPage, and creates a private room whose id is pvttableid and
	/// whose type is currentTablename; the room then goes through CallJoinRoom.
	/// </summary>
	public void PrivateTableCreateRoomByType(Action<string>handler = null)
	{
		
		Disconnect();
					
			Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
		
		fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;

	
		   rtest = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard))
		   as GamePlayThreeCard;
		   
		    gpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage))
		   as GamePlayMenuPage;
		   
		   var roomdata = new Dictionary<string, string>
						 {
							{"maxplayers","5"}
						 };

		 if(IsTestingLocal)
		 {
			 
			 gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		 }
		 
		 // The room is created with visibility false, and roomdata sets maxplayers to "5" for the
		 // new room.
		 gameclient.Multiplayer.CreateRoom (pvttableid.ToString(),currentTablename,false,roomdata, (string roomid) => {
			 
				 CallJoinRoom(roomid);
				 
		 });
	}
	
	/// <summary>
	/// Creates a visible room and joins it. Here roomname is passed as the room type, and the null
	/// id means the service supplies the roomid that CallJoinRoom receives.
	/// </summary>
	public void CreateRoomByType(string roomname, Action<string>handler = null)
	{

		fbkey = Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid;

	
		   rtest = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard))
		   as GamePlayThreeCard;
		   
		    gpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage))
		   as GamePlayMenuPage;
		   
		   var roomdata = new Dictionary<string, string>
						 {
							{"maxplayers","5"}
						 };
		 if(IsTestingLocal)
		 {
			 
			 gameclient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		 }
		 
		 gameclient.Multiplayer.CreateRoom (null,roomname,true,roomdata, (string roomid) => {
			 
				 CallJoinRoom(roomid);
				 
		 });
	}

	/// <summary>
	/// Buffers each incoming message in msgList on the main-thread queue, then runs
	/// ServerProcessMessage. Any exception inside the queued block is caught and discarded.
	/// </summary>
	private void handlemessage(object sender, Message m) {
	   
	   
		
		
		ExecuteOnMainThread.Enqueue(() =>
		                           {
			try
			{
				msgList.Add(m);
				// While isupupdatefocus is set, the next message clears the flag and prunes the
				// buffer down to messages whose text contains LeaveBootMenu, the new message
				// included. For example, a buffer of A, LeaveBootMenu and C becomes just the
				// LeaveBootMenu message.
				if(isupupdatefocus)
				{
					isupupdatefocus = false;
					for(int i = 0; i < msgList.Count; i++)
					{
						{
						if(msgList[i].ToString().Contains("LeaveBootMenu"))
						{
							
						}
						else
						{
						msgList.RemoveAt(i);
						// Stepping back keeps the index on the element that shifted into the
						// removed slot, so no message is skipped.
						i--;
						}
						}
					
					}
					
				}
				ServerProcessMessage();
				
			}
			catch(Exception)
			{
			
			}
								   });
		
	}
	
	void ServerResponseGet()
	{
		if(pioconnection!= null)
		{
		}
	}
	
}
