/*
 * Drains the queued server messages in msgList and routes each one by its Type string to the game
 * table, the menu and shop pages, or the connection state of this TeenPattiServer instance. Most
 * cases do one of three things: pass message fields to the table controller rtest, fetch a page
 * from Singleton<Displayer> and call it, or change the shared connection flags (isgameConnected,
 * isLobbyConnected, isRoomConnected, isGameLeave, isleave, isswitchleave, isSwitchTable). The
 * leave flows call BootInSave with a callback and queue more work on ExecuteOnMainThread, then
 * send "Leave" and return the UI to the lobby. Many cases act only when field 0 equals the local
 * player's uniqueid, so copies meant for other players are consumed with no effect.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using PlayerIOClient;
using System.Linq;

public partial class TeenPattiServer : MonoBehaviour {
	
	
	/// <summary>
	/// Handles every message in msgList in arrival order and leaves the list empty. With three
	/// queued messages: index 0 handles msgList[0], the message is removed and index drops to -1,
	/// and the loop increment brings it back to 0, so the new head is handled next. After the third
	/// removal Count is 0 and the loop ends. An exception thrown inside a case leaves the method
	/// before the removal step, so that message stays at the head of the list.
	/// </summary>
	private void ServerProcessMessage()
	{
	    // Count is read again on each pass, so the shrinking list is what ends the loop, not the
	    // index.
	    for (int index = 0; index < msgList.Count; index++)
	    {
	        // isMsgProcess decides whether the message is handled. When it is false the switch is
	        // skipped, but the removal below still runs and the message is discarded unhandled.
	        if (msgList.Count > 0 && isMsgProcess)
	        {
	            // responselength is the queue length before this message is removed: 3 for the
	            // first of three messages, then 2, then 1.
	            responselength = msgList.Count;
	            Message msg = msgList[index];

	            // Type is matched exactly and case-sensitively. A type that matches no case falls
	            // through and is simply removed.
	            switch (msg.Type)
	            {
	                // Leaves the gameplay room and returns to the lobby. The BootInSave callback
	                // only sets isGameLeave and queues an empty action. The sends, MenuLeave and
	                // ExitToLobbyOperation below run right away in this call, not inside the
	                // callback.
	                case "DoubleRoomLeave":
	                    // Field 0 carries a player uniqueid. The case acts only when it equals the
	                    // local player's id, and the same test guards many of the cases below.
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
	                        BootInSave(string.Empty, () =>
	                        {
	                            isGameLeave = true;
	                            ExecuteOnMainThread.Enqueue(() =>
	                            {
	                            });
	                        }, null);
	                        // "Leave" with value 1 is sent first to pioconnection, then to every
	                        // non-null entry in connections, then three more times to
	                        // pioconnection when it is non-null. A live pioconnection therefore
	                        // receives it four times in all.
	                        pioconnection.Send("Leave", 1);

	                        for (int z = 0; z < connections.Count; z++)
	                        {
	                            if (connections[z] != null)
	                            {
	                                connections[z].Send("Leave", 1);
	                            }
	                        }
	                        if (pioconnection != null)
	                        {
	                            pioconnection.Send("Leave", 1);
	                            pioconnection.Send("Leave", 1);
	                            pioconnection.Send("Leave", 1);
	                        }

	                        // MenuLeave runs before the lobby switch. ExitToLobbyOperation is
	                        // called on the GamePlayMenuPage viewer that Displayer returns.
	                        MenuLeave();
	                        GamePlayMenuPage gamemenupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as GamePlayMenuPage;
	                        gamemenupage.ExitToLobbyOperation();
	                        // Unity's Invoke calls the method named ResetGameLeave on this
	                        // component after 5 seconds. The name is only a string, so renaming
	                        // that method breaks this call without a compile error.
	                        Invoke("ResetGameLeave", 5f);
	                    }
	                    break;
	                // Fields 1, 2 and 3 are read as day, month and year, in that order, and passed
	                // to FestivalDayMonthYear.
	                case "FestChips":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        int cday = msg.GetInt(1), cmonth = msg.GetInt(2), cyear = msg.GetInt(3);
	                        FestivalDayMonthYear(cday, cmonth, cyear);
	                    }
	                    break;
	                // Same field layout as FestChips (day, month, year in fields 1 to 3), passed
	                // to RewardDayMonthYear instead.
	                case "RewardDay":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        int cday = msg.GetInt(1), cmonth = msg.GetInt(2), cyear = msg.GetInt(3);
	                        RewardDayMonthYear(cday, cmonth, cyear);
	                    }
	                    break;
	                case "Rewarddbset":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        int cday = msg.GetInt(1), cmonth = msg.GetInt(2), cyear = msg.GetInt(3);
	                    }
	                    break;
	                // Only the local player's copy triggers TakeSwitchLeaveResp. Other players'
	                // copies are dropped.
	                case "TakeSwitchLeaveResp":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TakeSwitchLeaveResp();
	                    }
	                    break;
	                // ErrorLog is consumed without any action. CounterTimer, GamePlayRoomID,
	                // TakePlusAmount and AutoBootin below behave the same way.
	                case "ErrorLog":
	                    break;
	                // Clears both one-time flags on mpage, hands the parsed order to rtest unless
	                // the text contains "-1", and stores the raw string in sitorder in either
	                // case.
	                case "SittingOrder":
	                {
	                    string sitorder = msg.GetString(0);
	                    if (mpage != null)
	                    {
	                        mpage.isOneTime = false;
	                        mpage.isOneTimea = false;
	                    }
	                    // "-1" anywhere in the string skips the seating update, but the raw text
	                    // is still saved just below.
	                    if (rtest != null && !sitorder.Contains("-1"))
	                    {
	                        rtest.SittingOrder(getCards(sitorder));
	                    }
	                    // sitorder is replaced here and then extended by PlayerSitPack, so it
	                    // holds this order plus any sit-pack text that arrives later.
	                    this.sitorder = msg.GetString(0);
	                }
	                    break;
	                // Passes the parsed pack to rtest.PlayerSitOrder and keeps the raw text in
	                // sitorder as well.
	                case "PlayerSitPack":
	                {
	                    string playersitpack = msg.GetString(0);
	                    rtest.PlayerSitOrder(getCards(playersitpack));
	                    // The text is appended with no separator: sitorder "A" followed by a pack
	                    // "B" gives "AB".
	                    sitorder += playersitpack;
	                }
	                    break;
	                // Passes field 0 through getCards to the table controller; nothing happens
	                // when there is no rtest.
	                case "PlayerHammerShoes":
	                    if (rtest != null)
	                    {
	                        rtest.PlayerShoesHammer(getCards(msg.GetString(0)));
	                    }
	                    break;
	                // The three string fields go unchanged to PlayerCardAsssign, but only when a
	                // table controller exists.
	                case "JsonPlayerCards":
	                    if (rtest != null)
	                    {
	                        rtest.PlayerCardAsssign(msg.GetString(0), msg.GetString(1), msg.GetString(2));
	                    }
	                    break;
	                // Clears every connection flag and every leave and switch flag, so JoinedUsers
	                // and the save counter are no longer blocked.
	                case "groupdisallowedjoin":
	                    isgameConnected = false;
	                    isLobbyConnected = false;
	                    isRoomConnected = false;
	                    isGameLeave = false;
	                    isswitchleave = false;
	                    showswitch = false;
	                    isSwitchTable = false;
	                    // This uses the two-argument BootInSave. CreateRoomByType with
	                    // currentTablename runs only when that callback fires and its queued
	                    // action executes.
	                    BootInSave(string.Empty, () =>
	                    {
	                        ExecuteOnMainThread.Enqueue(() =>
	                        {
	                            CreateRoomByType(currentTablename);
	                        });
	                    });
	                    break;
	                // Only stores field 0 in logb; nothing else happens here.
	                case "EntryConnectGamePlay":
	                    logb = msg.GetString(0);
	                    break;
	                // Both conditions are needed: mpage must be non-null and field 0 must match
	                // the local uniqueid. Field 1 goes through decimal.Parse, which throws
	                // FormatException on non-numeric text; "250" gives 250m.
	                case "TakeOpenpanel":
	                    if (mpage != null)
	                    {
	                        if (msg.GetString(0).Equals(PlayerProfile.Instance.teenpattiserverplayer.uniqueid))
	                        {
	                            mpage.Activatepanel(decimal.Parse(msg.GetString(1)), msg.GetString(2));
	                        }
	                    }
	                    break;
	                // Three string fields and the boolean in field 3 go to SetcardMinimumamount,
	                // but only when rtest exists.
	                case "CardsAmount":
	                    if (rtest != null)
	                    {
	                        rtest.SetcardMinimumamount(msg.GetString(0), msg.GetString(1), msg.GetString(2),
	                            msg.GetBoolean(3));
	                    }
	                    break;
	                // Ends this session when the same account is reported elsewhere. Every
	                // non-null connection is disconnected, then Disconnect() runs, the login page
	                // is shown, and the menu, table and shop pages are hidden.
	                case "DifferentLogin":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        for (int z = 0; z < connections.Count; z++)
	                        {
	                            if (connections[z] != null)
	                            {
	                                connections[z].Disconnect();
	                            }
	                        }
	                        Disconnect();
	
	                        Singleton<Displayer>.Instance.Display(typeof(LoginPage));
	                        Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
	                        Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
	                        Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
	                        Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
	                        Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));
	                        // The popup's callback clears isRoomConnected, isLobbyConnected and
	                        // isgameConnected and drops gameclient. Those flags keep their old
	                        // values until Displayer invokes that callback.
	                        Singleton<Displayer>.Instance.Display(
	                            new ErrorPopup.Popup("Please Logout from other device? ", () =>
	                            {
	                                isRoomConnected = false;
	                                isLobbyConnected = false;
	                                isgameConnected = false;
	                                gameclient = null;
	                            }));
	                    }
	                    break;
	                // There is no uniqueid check, so any TakeLogout message runs the SettingPage
	                // logout.
	                case "TakeLogout":
	                {
	                    SettingPage settingpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SettingPage)) as SettingPage;
	                    settingpage.TakeLogoutOperation();
	                }
	                    break;
	                case "TakeLobbyLeave":
	                    if (leavehandleraction != null)
	                    {
	                        // TakeLeaveMenu is scheduled by name one second later only when
	                        // leavehandleraction is set. The rest of the case runs either way.
	                        Invoke("TakeLeaveMenu", 1f);
	                    }
	                    // Clearing isFirstTimedeviceid lets the next accepted JoinedUsers or
	                    // PlayerDetail message send the device detail again.
	                    isFirstTimedeviceid = false;
	                    // mpagec is cached here from Displayer. SaveDetail, VerifySaveDetail and
	                    // TakeRecord reuse it later.
	                    mpagec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                    mpagec.TakeLeaveOperation();
	                    isLobbyConnected = false;
	                    isRoomConnected = false;
	                    if (pioconnection != null)
	                    {
	                        // RemoveUser goes only over pioconnection, not over the entries in
	                        // connections.
	                        pioconnection.Send("RemoveUser", 1);
	                    }
	                    break;
	                case "JoinedUsers":
	                    // Player and room updates are skipped while a leave (isleave) or a switch
	                    // leave (isswitchleave) is in progress. The save counter further down has
	                    // its own, wider gate.
	                    if (!isleave && !isswitchleave)
	                    {
	                        isRoomFind = true;
	                        string uniqueid = msg.GetString(0);
	                        // Any playername that contains "Guest", such as "Guest123", is cleared
	                        // to an empty string.
	                        if (playername.Contains("Guest"))
	                        {
	                            playername = string.Empty;
	                        }
	                        // An empty uniqueid skips the per-player update, and an id not found
	                        // in rtest.teenpattiplayers gives null and is ignored. Otherwise field
	                        // 1 sets isshowcard and field 3 sets isDBLoaded.
	                        if (!string.IsNullOrEmpty(uniqueid))
	                        {
	                            TeenPattiPlayer tpp = rtest.teenpattiplayers.Find(x => x.playerdata.uniqueid.Equals(uniqueid));
	                            if (tpp != null)
	                            {
	                                tpp.playerdata.isshowcard = msg.GetBoolean(1);
	                                tpp.playerdata.isDBLoaded = msg.GetBoolean(3);
	                            }
	                        }
	                        // Field 2 is a room id. playingroomid keeps a rolling history of the
	                        // room ids reported by JoinedUsers.
	                        playingroomid.Add(msg.GetString(2));
	                        // Starts a full leave once more than two ids are stored and at least
	                        // two of them differ. ["r1","r1","r2"]: Distinct gives r1 and r2,
	                        // Skip(1) leaves r2, and Any is true. ["r1","r1","r1"]: Distinct gives
	                        // only r1, so nothing happens.
	                        if (playingroomid.Count > 2 &&
	                            playingroomid.Distinct().Skip(1).Any())
	                        {
	
	                            Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
	                            // Unlike DoubleRoomLeave, these steps all run inside the queued
	                            // action and wait for BootInSave to call back: the Leave sends,
	                            // MenuLeave, ExitToLobbyOperation and the 2-second ResetGameLeave.
	                            BootInSave(string.Empty, () =>
	                            {
	                                isGameLeave = true;
	                                ExecuteOnMainThread.Enqueue(() =>
	                                {
	                                    for (int z = 0; z < connections.Count; z++)
	                                    {
	                                        if (connections[z] != null)
	                                        {
	                                            connections[z].Send("Leave", 1);
	                                        }
	                                    }
	                                    if (pioconnection != null)
	                                    {
	                                        pioconnection.Send("Leave", 1);
	                                        pioconnection.Send("Leave", 1);
	                                        pioconnection.Send("Leave", 1);
	                                    }
	                                    MenuLeave();
	                                    GamePlayMenuPage gamemenupage =
	                                        Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as
	                                            GamePlayMenuPage;
	                                    gamemenupage.ExitToLobbyOperation();
	
	                                    Invoke("ResetGameLeave", 2f);
	                                });
	                            }, null);
	                        }
	                        // Caps the history. The Add above can reach 16 entries, and removing
	                        // the oldest brings it back to 15.
	                        if (playingroomid.Count > 15)
	                        {
	                            playingroomid.RemoveAt(0);
	                        }
	                        // Stores pioconnection's hash code as text; LobbyGetRoomInfo and
	                        // PlayerDetail compare connections against it. pioconnection must be
	                        // non-null at this point.
	                        this.currentconnectionid = pioconnection.GetHashCode().ToString();
	
	                        // Every tower line turns green and the label reads "Strong" on each
	                        // accepted JoinedUsers message. The RoomID case repaints the same
	                        // lines yellow and grey.
	                        for (int x = 0; x < towerlines.Count; x++)
	                        {
	                            towerlines[x].color = Color.green;
	                        }
	                        towertext.text = "Strong";
	                        towertext.color = Color.green;
	                        // When rtest's hidedobject is inactive and mpage's hidedobject is
	                        // active, every non-null entry in connections is disconnected.
	                        // pioconnection is affected only if it is itself in that list.
	                        if (!rtest.hidedobject.activeSelf && mpage != null && mpage.hidedobject.activeSelf)
	                        {
	                            for (int z = 0; z < connections.Count; z++)
	                            {
	                                if (connections[z] != null)
	                                {
	                                    connections[z].Disconnect();
	                                }
	                            }
	                        }
	
	                        // isFirstTimedeviceid makes this a one-time send. PlayerDetail sets
	                        // the flag the same way, and TakeLobbyLeave clears it.
	                        if (!isFirstTimedeviceid)
	                        {
	                            isFirstTimedeviceid = true;
	
	                            LoginPage loginpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
	                            loginpage.SendDeviceDetail();
	                        }
	                    }
	                    // The save counter runs only when no game leave, leave, switch leave or
	                    // table switch flag is set. Otherwise isSaved is cleared so a later save
	                    // can go through.
	                    if (!isGameLeave && !isleave && !isswitchleave && !isSwitchTable)
	                    {
	                        // Counts qualifying JoinedUsers messages. The 11th pushes saverooom
	                        // past 10, which resets it to 0 and queues ClientSaveRoom if isSaved
	                        // is false, so a save is tried on every 11th message.
	                        saverooom++;
	                        if (saverooom > 10)
	                        {
	                            saverooom = 0;
	                            if (!isSaved)
	                            {
	                                ExecuteOnMainThread.Enqueue(() =>
	                                {
	                                    // The lambda captures msg, so field 2 is read only when
	                                    // the queued action runs. Nulling the list slot later does
	                                    // not clear this local reference.
	                                    ClientSaveRoom(msg.GetString(2));
	                                });
	                            }
	                        }
	                    }
	                    else
	                    {
	                        // Setting isSaved to false here is what allows ClientSaveRoom to be
	                        // queued again after a leave or switch ends.
	                        isSaved = false;
	                    }
	                    break;
	                // Raises switchcallaction through EventSender for the local player only.
	                case "TakeSwitchTable":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        EventSender.SendEvent(switchcallaction);
	                    }
	                    break;
	                // For the local player, rtest.TakeSeenResponse is called.
	                case "TakeSendSeen":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.TakeSeenResponse();
	                    }
	                    break;
	                // This case and VerifySaveDetail depend on mpagec having been cached by an
	                // earlier case. If it is still null, the message is dropped.
	                case "SaveDetail":
	                    if (mpagec != null)
	                    {
	
	                        mpagec.ResponseSaveDetailOperation(msg.GetString(0), msg.GetString(1));
	                    }
	                    break;
	                case "VerifySaveDetail":
	                    if (mpagec != null)
	                    {
	
	                        mpagec.TakeVerifyDetail(msg.GetString(0), msg.GetString(1));
	                    }
	                    break;
	                // Confirms the purchase through TeenPattiPlayerInApp.TakePurchaseResponse for
	                // the local player.
	                case "SuccessClientData":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TeenPattiPlayerInApp.TakePurchaseResponse();
	                    }
	                    break;
	                // Field 1 is parsed by getCards and field 2 by decimal.Parse, so "500" becomes
	                // 500m.
	                case "TurnCardMinimumAmount":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.TurnCardMinimumAmount(getCards(msg.GetString(1)), decimal.Parse(msg.GetString(2)));
	                    }
	                    break;
	                case "TakeRecord":
	                    {
	                        mpagec.TakeRecord(msg.GetString(0), msg.GetString(1), msg.GetString(2));
	                    }
	                    break;
	                // The local mpage declared in this block hides the mpage field of the same
	                // name, and the field is not changed. The same applies wherever a MenuPage
	                // mpage local appears below.
	                case "GlobalOfferAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage mpage =
	                            Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.GlobalOfferAdded();
	                    }
	                    break;
	                // Fetches the menu page and calls CallCutMembershipBuy for the local player.
	                case "MembershipBuyTake":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage mpage =
	                            Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.CallCutMembershipBuy();
	                    }
	                    break;
	                // Sets isMembership to true on the local profile. No page is updated here.
	                case "BlockMemberShipOffer":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        PlayerProfile.Instance.teenpattiserverplayer.isMembership = true;
	                    }
	                    break;
	                // Unlike most cases, this one checks PlayerProfile.Instance and
	                // teenpattiserverplayer for null before comparing ids, so it does nothing when
	                // no profile is loaded.
	                case "CheckServerConnecting":
	                {
	                    string id = msg.GetString(0);
	                    if (PlayerProfile.Instance != null && PlayerProfile.Instance.teenpattiserverplayer != null &&
	                        PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(id))
	                    {
	                        SendServerConnected();
	                    }
	                }
	                    break;
	                // Only logs the player in field 0.
	                case "NewPlayerTurn":
	                    Debug.Log("New Player Turn Operartionnnnnnnn " + msg.GetString(0));
	                    break;
	                case "TimerPause":
	                    // Calls rtest directly without a null check, as do most table cases below
	                    // that do not test rtest.
	                    rtest.TimerPause();
	                    break;
	                // Fields 0 to 2 go as gameid, id and amount, still as strings, to
	                // rtest.bootamountaction through EventSender.
	                case "BootAmount":
	                {
	                    string gameid = msg.GetString(0), id = msg.GetString(1), amount = msg.GetString(2);
	                    EventSender.SendEvent(rtest.bootamountaction, gameid, id, amount);
	                }
	                    break;
	                case "TakeSeen":
	                    rtest.TakeSeenOperation(msg.GetString(0));
	                    break;
	                // CurrentTurnTimer and TeenPattiPlayerTurn both call PlayerTurnTimerAction
	                // with the same layout: one string, then three ints.
	                case "CurrentTurnTimer":
	                    rtest.PlayerTurnTimerAction(msg.GetString(0), msg.GetInt(1), msg.GetInt(2), msg.GetInt(3));
	                    break;
	                // Sends the two string fields to rtest.chaalsimulate through EventSender.
	                case "TakeChaalAnim":
	                    EventSender.SendEvent(rtest.chaalsimulate, msg.GetString(0), msg.GetString(1));
	                    break;
	                case "CounterTimer":
	                    break;
	                case "TableAmount":
	                    EventSender.SendEvent(rtest.tableamountaction, msg.GetString(0));
	                    break;
	                // Field 0 identifies the packing player and is passed to PackSoundOperation.
	                case "PackPlayer":
	                {
	                    string pid = msg.GetString(0);
	                    rtest.PackSoundOperation(pid);
	
	                    break;
	                }
	                // Calls rtest.FlushCards with no message fields.
	                case "FlushPreviousCard":
	                    rtest.FlushCards();
	                    break;
	                // Fields 0 and 1 are sent to rtest.playercardaction through EventSender.
	                case "Playercards":
	                    EventSender.SendEvent(rtest.playercardaction, msg.GetString(0), msg.GetString(1));
	                    break;
	                // Only stores field 0 in lobbyroominfo.
	                case "LobbyRoomID":
	                    this.lobbyroominfo = msg.GetString(0);
	                    break;
	                case "GamePlayRoomID":
	                    break;
	                // Records the reported room id in a history capped at ten entries. Once two or
	                // more are held and any differs from the oldest, all connections are dropped
	                // and the history is cleared.
	                case "RoomID":
	                    serverroomid = msg.GetString(0);
	                    gameplayrooms.Add(serverroomid);
	                    // Add then trim keeps at most 10 entries, and the oldest is removed first.
	                    if (gameplayrooms.Count > 10)
	                    {
	                        gameplayrooms.RemoveAt(0);
	                    }
	                    if (pioconnection != null && gameplayrooms != null && gameplayrooms.Count > 1)
	                    {
	                        string fs = gameplayrooms.First();
	
	                        // ["a","a","b"]: First is "a" and "b" fails All, so everything
	                        // disconnects. ["a","a"] passes All and the connection stays.
	                        if (!gameplayrooms.All(x => x.Equals(fs)))
	                        {
	                            for (int z = 0; z < connections.Count; z++)
	                            {
	                                if (connections[z] != null)
	                                {
	                                    connections[z].Disconnect();
	                                }
	                            }
	                            Disconnect();
	                            gameplayrooms.Clear();
	                            // After the drop, tower lines at indices 0 to 2 turn yellow and
	                            // all later lines become dark grey at half alpha. With five lines,
	                            // 0, 1 and 2 are yellow and 3 and 4 are grey.
	                            for (int x = 0; x < towerlines.Count; x++)
	                            {
	                                if (x < 3)
	                                {
	                                    if (towerlines[x].color != Color.yellow)
	                                    {
	                                        towerlines[x].color = Color.yellow;
	                                    }
	                                }
	                                else
	                                {
	                                    towerlines[x].color = new Color(.2f, .2f, .2f, .5f);
	                                }
	                            }
	                        }
	                    }
	                    break;
	                // Field 0 is read as an int and sent to rtest.gamestartend.
	                case "GameStart":
	                    EventSender.SendEvent(rtest.gamestartend, msg.GetInt(0));
	                    break;
	                case "TurnPlayer":
	
	                    EventSender.SendEvent(rtest.turnaction, msg.GetString(0));
	
	                    break;
	                // The two string fields are sent to rtest.takeshowanimaction through
	                // EventSender.
	                case "TakeShowAnim":
	                    EventSender.SendEvent(rtest.takeshowanimaction, msg.GetString(0), msg.GetString(1));
	                    break;
	                // PlayerAniamtions sends its two fields through the animationorder event.
	                // InitialPlayerAniamtions below calls InitialBootAnimationOrder directly
	                // instead.
	                case "PlayerAniamtions":
	                    EventSender.SendEvent(rtest.animationorder, msg.GetString(0), msg.GetString(1));
	                    break;
	                case "InitialPlayerAniamtions":
	                    rtest.InitialBootAnimationOrder(msg.GetString(0), msg.GetString(1));
	                    break;
	                // Two strings and the boolean in field 2 go to LastChaalOperation.
	                case "LastChaal":
	                    rtest.LastChaalOperation(msg.GetString(0), msg.GetString(1), msg.GetBoolean(2));
	                    break;
	                case "Connected":
	
	                    // CheckServerTower runs on every Connected message, before the counter.
	                    CheckServerTower();
	                    devicecounterdetail++;
	                    // Every tenth Connected message sends device details: counter values 10,
	                    // 20 and 30 pass the modulo test, and 1 to 9 do not.
	                    if (devicecounterdetail % 10 == 0)
	                    {
	                        LoginPage loginpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
	                        loginpage.SendDeviceDetail();
	                    }
	                    break;
	                // Fields 0 to 19 are passed by position. Fields 8, 13 and 14 go through
	                // DateTime.Parse, which throws FormatException on text it cannot parse, and
	                // field 19 is read as a double. If the sender's field order changes, this call
	                // must change with it.
	                case "SaveDB":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        SaveDB(msg.GetString(0), msg.GetString(1), msg.GetString(2), msg.GetString(3), msg.GetString(4),
	                            msg.GetString(5), msg.GetString(6), msg.GetString(7), DateTime.Parse(msg.GetString(8)),
	                            msg.GetInt(9), msg.GetInt(10), msg.GetString(11), msg.GetInt(12),
	                            DateTime.Parse(msg.GetString(13)), DateTime.Parse(msg.GetString(14)),
	                            msg.GetBoolean(15),
	                            msg.GetInt(16), msg.GetInt(17), msg.GetInt(18), msg.GetDouble(19));
	                    }
	                    break;
	                // Field 0 is turned into currentvideoday with int.Parse before TakeVideAds is
	                // called. vap must be found by Displayer.
	                case "TakeVideoAdConnection":
	                {
	                    Debug.Log(msg);
	                    VideoAdPopup vap = Singleton<Displayer>.Instance.GetTargetViewer(typeof(VideoAdPopup)) as VideoAdPopup;
	                    this.currentvideoday = int.Parse(msg.GetString(0));
	                    Debug.Log("Current Video Day " + currentvideoday);
	                    vap.TakeVideAds();
	                    break;
	                }
	                // The win event fires only when field 3 equals connectedroomname and field 0
	                // is non-empty. LogWinnerOperation runs for every GameWinner message, even
	                // with an empty winner.
	                case "GameWinner":
	                    if (connectedroomname.Equals(msg.GetString(3)) && !string.IsNullOrEmpty(msg.GetString(0)))
	                    {
	                        EventSender.SendEvent(rtest.gamewinneraction, msg.GetString(0), msg.GetString(1),
	                            msg.GetString(2));
	                    }
	                    rtest.LogWinnerOperation(msg.GetString(0), msg.GetString(1));
	                    break;
	                case "TeenPattiPlayerTurn":
	                    rtest.PlayerTurnTimerAction(msg.GetString(0), msg.GetInt(1), msg.GetInt(2), msg.GetInt(3));
	                    break;
	                // Same steps as the room-mismatch leave in JoinedUsers, all deferred into the
	                // queued action, with ResetGameLeave after 2 seconds.
	                case "LeaveMenu":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        BootInSave(string.Empty, () =>
	                        {
	                            isGameLeave = true;
	                            ExecuteOnMainThread.Enqueue(() =>
	                            {
	                                for (int z = 0; z < connections.Count; z++)
	                                {
	                                    if (connections[z] != null)
	                                    {
	                                        connections[z].Send("Leave", 1);
	                                    }
	                                }
	                                if (pioconnection != null)
	                                {
	                                    pioconnection.Send("Leave", 1);
	                                    pioconnection.Send("Leave", 1);
	                                    pioconnection.Send("Leave", 1);
	                                }
	                                MenuLeave();
	                                GamePlayMenuPage gamemenupage =
	                                    Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as
	                                        GamePlayMenuPage;
	                                gamemenupage.ExitToLobbyOperation();
	                                Invoke("ResetGameLeave", 2f);
	                            });
	                        }, null);
	                    }
	                    break;
	                // The hammer animation plays before the deduction, and field 0 goes to both
	                // calls.
	                case "TakeHammerAnim":
	                    rtest.TakeHammerAnimation(msg.GetString(0), msg.GetString(1));
	                    rtest.DeductHammerAmount(msg.GetString(0));
	                    break;
	                // Sends lobby info and stores pioconnection's hash as currentconnectionid.
	                // Every connection whose hash text differs is then disconnected, which keeps
	                // pioconnection itself if it is in the list.
	                case "LobbyGetRoomInfo":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        SendLobbyInfo();
	
	                        currentconnectionid = pioconnection.GetHashCode().ToString();
	                        for (int x = 0; x < connections.Count; x++)
	                        {
	                            if (connections[x] != null)
	                            {
	                                if (!connections[x].GetHashCode().ToString().Equals(currentconnectionid))
	                                {
	                                    connections[x].Disconnect();
	                                }
	                            }
	                            else
	                            {
	                                // Null entries are taken out of connections here instead of
	                                // being disconnected.
	                                connections.RemoveAt(x);
	                            }
	                        }
	
	                    }
	                    break;
	                // GetRoomInfo is answered only while isgameConnected is true.
	                case "GetRoomInfo":
	                    if (isgameConnected)
	                    {
	                        SendGameRoomInfo();
	                    }
	                    break;
	                // Marks a table switch in progress (isSwitchTable and isswitchleave true,
	                // isgameConnected false), resets the table and queues one Leave on
	                // pioconnection. Until something clears them, those flags block JoinedUsers
	                // updates and the room save counter.
	                case "TakeSwitchLeave":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        isgameConnected = false;
	                        isSwitchTable = true;
	                        isswitchleave = true;
	                        rtest.ResetAllGame();
	                        // Here BootInSave gets null as its second argument and an empty action
	                        // as its third.
	                        BootInSave(string.Empty, null, () => { });
	                        ExecuteOnMainThread.Enqueue(() =>
	                        {
	                            if (pioconnection != null)
	                            {
	                                pioconnection.Send("Leave", 1);
	                            }
	                        });
	                    }
	                    break;
	                // The callback clears all three connection flags. Its queued action sends
	                // Leave on pioconnection and then calls ConnectGamePlayRoomById, with
	                // ResetGameLeave 2 seconds later.
	                case "GameSwitchLeave":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        BootInSave(string.Empty, () =>
	                        {
	                            isGameLeave = true;
	                            isgameConnected = false;
	                            isRoomConnected = false;
	                            isLobbyConnected = false;
	                            ExecuteOnMainThread.Enqueue(() =>
	                            {
	                                pioconnection.Send("Leave", 1);
	                                ConnectGamePlayRoomById();
	                                Invoke("ResetGameLeave", 2f);
	                            });
	                        }, null);
	                    }
	                    break;
	                // Same sequence as DoubleRoomLeave: immediate sends and lobby switch, then
	                // ResetGameLeave after 5 seconds.
	                case "GameLeave":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
	                        BootInSave(string.Empty, () =>
	                        {
	                            isGameLeave = true;
	                            ExecuteOnMainThread.Enqueue(() =>
	                            {
	                            });
	                        }, null);
	                        pioconnection.Send("Leave", 1);
	
	                        for (int z = 0; z < connections.Count; z++)
	                        {
	                            if (connections[z] != null)
	                            {
	                                connections[z].Send("Leave", 1);
	                            }
	                        }
	                        if (pioconnection != null)
	                        {
	                            pioconnection.Send("Leave", 1);
	                            pioconnection.Send("Leave", 1);
	                            pioconnection.Send("Leave", 1);
	                        }
	
	                        MenuLeave();
	                        GamePlayMenuPage gamemenupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as GamePlayMenuPage;
	                        gamemenupage.ExitToLobbyOperation();
	                        Invoke("ResetGameLeave", 5f);
	                    }
	                    break;
	                // Two strings and the boolean in field 2 go to TakeAcceptShowAnimation.
	                case "TakeSideShowAccept":
	                    rtest.TakeAcceptShowAnimation(msg.GetString(0), msg.GetString(1), msg.GetBoolean(2));
	                    break;
	                // NoLimitPlayed reads field 1 as an int. UpdateNoLimitPlayedData below reads
	                // it as a string and runs int.Parse on it.
	                case "NoLimitPlayed":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.PanelLimitSet(msg.GetInt(1));
	                    }
	                    break;
	                case "TakeBackMenu":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.TakeMenuOperation();
	                    }
	                    break;
	                case "UpdateNoLimitPlayedData":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.UpdatePanelLimit(int.Parse(msg.GetString(1)));
	                    }
	                    break;
	                // Field 0 is passed raw and field 1 through getCards to TakeAk47Cards.
	                case "Akcards":
	                    rtest.TakeAk47Cards(msg.GetString(0), getCards(msg.GetString(1)));
	                    break;
	                case "TakeSideShowAnim":
	                    rtest.TakeSideShowAnimation(msg.GetString(0), msg.GetString(1));
	
	                    break;
	                case "ShowSideShowCard":
	                    rtest.OpenSideShowCardAnimation(msg.GetString(0), msg.GetString(1));
	                    break;
	                case "CloseSideShowCard":
	                    rtest.CloseSideShowCardAnimation(msg.GetString(0));
	                    break;
	                // The hammer card open and close cases mirror the side-show cases: opening
	                // takes two string fields and closing takes one.
	                case "ShowHammerCard":
	                    rtest.OpenHammerCardAnimation(msg.GetString(0), msg.GetString(1));
	                    break;
	                // For the local player, field 1 goes to RunOutOpen.
	                case "RunOutOpen":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.RunOutOpen(msg.GetString(1));
	                    }
	                    break;
	                case "CloseHammerCard":
	                    rtest.CloseHammerCardAnimation(msg.GetString(0));
	                    break;
	                case "CloseShowCardAnim":
	                    rtest.CloseOpenCardOperation(msg.GetString(0));
	                    break;
	                case "ShowAnimCard":
	                    rtest.ShowOpenCardOperation(msg.GetString(0), msg.GetString(1));
	                    break;
	                // Seven fields in a fixed order: strings at 0, 1 and 4, booleans at 2, 3, 5
	                // and 6.
	                case "TakeMinusAmount":
	                    rtest.TakeMinusOperation(msg.GetString(0), msg.GetString(1), msg.GetBoolean(2), msg.GetBoolean(3),
	                        msg.GetString(4), msg.GetBoolean(5), msg.GetBoolean(6));
	
	                    break;
	                // Field 1 is read as an int and given to the menu's membership counter.
	                case "MemberCounterShow":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        menupage.MemberShipCounterSet(msg.GetInt(1));
	                    }
	                    break;
	                case "TakePlusAmount":
	
	                    break;
	                case "OpenCard":
	                    rtest.OpenCardAnimation(msg.GetString(0));
	                    break;
	                case "PackOnly":
	                    rtest.PackOnlyOperation(msg.GetString(0), msg.GetBoolean(1));
	                    break;
	                // MaxpotLimit takes no fields, and MaxPotOpenCard opens all cards for field 0.
	                case "MaxpotLimit":
	                    rtest.MaxPotLimitReached();
	                    break;
	                case "MaxPotOpenCard":
	                    rtest.AllOpenCardAnimation(msg.GetString(0));
	                    break;
	                // Both CloseCardOperation and CloseShowCardAnim end in CloseOpenCardOperation.
	                case "CloseCardOperation":
	                    rtest.CloseOpenCardOperation(msg.GetString(0));
	                    break;
	                // Four string fields are passed in order to RoomDetailOperation.
	                case "RoomDetails":
	                    rtest.RoomDetailOperation(msg.GetString(0), msg.GetString(1), msg.GetString(2),
	                        msg.GetString(3));
	                    break;
	                case "VariationSelecting":
	                    rtest.VariationSelecting(msg.GetString(0), msg.GetString(1));
	                    break;
	                case "CutMemberShipRes":
	                    if (msg.GetString(0).Equals(PlayerProfile.Instance.teenpattiserverplayer.uniqueid))
	                    {
	                        Debug.Log(" PlayerProfile.Instance.teenpattiserverplayer.uniqueid " +
	                                  PlayerProfile.Instance.teenpattiserverplayer.uniqueid);
	                        MembershipPage membershippage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MembershipPage)) as MembershipPage;
	                        membershippage.CutAmountSet(msg.GetInt(1));
	                    }
	                    break;
	                // VariationSelected and VariationOff both update the variation first, then
	                // hide ChipsProcessPage and call HideVariationSelected.
	                case "VariationSelected":
	                    rtest.VariationSelected(msg.GetString(0), msg.GetString(1));
	                    Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
	                    rtest.HideVariationSelected();
	                    break;
	                case "VariationOff":
	                    rtest.VariationOff();
	                    Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
	                    rtest.HideVariationSelected();
	                    break;
	                // Fields 0 to 2 and 4 are strings and field 3 is an int, in the order
	                // ReplaceCardOperation takes them.
	                case "ReplaceCard":
	                    rtest.ReplaceCardOperation(msg.GetString(0), msg.GetString(1), msg.GetString(2), msg.GetInt(3),
	                        msg.GetString(4));
	                    break;
	                case "Message":
	                    rtest.MessageOperation(msg.GetString(0), msg.GetString(1));
	                    break;
	                // Field 0 is passed to DisableButtons.
	                case "LockButtons":
	                    rtest.DisableButtons(msg.GetString(0));
	                    break;
	                // isgameConnected is cleared before the switch room is loaded, so GetRoomInfo
	                // is ignored until the flag is set again.
	                case "SwitchRoom":
	                    isgameConnected = false;
	
	                    rtest.LoadSwitchRoomOperation(msg.GetString(0), msg.GetString(1), msg.GetString(2));
	                    break;
	                // There is no uniqueid check: any TakeReferalIdentity message draws the detail
	                // window with field 0.
	                case "TakeReferalIdentity":
	                {
	                    MenuPage mpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                    mpage.DrawDetailWindow(msg.GetString(0));
	                }
	                    break;
	                case "RejoinSameRoom":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                    }
	                    break;
	                case "InitialBootAmount":
	                    rtest.InitialBootAmount(msg.GetString(0));
	                    break;
	                // KaalaJaaduTimer takes an int, and the later one-line table cases pass their
	                // fields straight through to rtest.
	                case "KaalaJaaduTimer":
	                    rtest.KaalaJaaduTimer(msg.GetInt(0));
	                    break;
	                case "ShowIdlePanel":
	                    rtest.ShowIdlePanel();
	                    break;
	                case "ShoeAnim":
	                    rtest.ShoeAnimationAndCutAmount(msg.GetString(0), msg.GetString(1));
	                    break;
	                case "ActivatePlayingPanel":
	                    rtest.ActivatePlayingPanel(msg.GetString(0));
	                    break;
	                case "PotObjectActivate":
	                    rtest.PotObjectActivateOperation(msg.GetBoolean(0), msg.GetString(1));
	                    break;
	                case "NextRoundSet":
	                    rtest.NextRoundSet(msg.GetBoolean(0));
	                    break;
	                case "ScaleUpAnim":
	                    rtest.ScaleUpAnim(msg.GetString(0), msg.GetString(1), msg.GetString(2), msg.GetString(3));
	                    break;
	                case "ChaalBlindSimulate":
	                    rtest.SetBlindChaal(msg.GetString(0), msg.GetBoolean(1), msg.GetString(2), msg.GetBoolean(3));
	                    break;
	                case "SeenCard":
	                    rtest.SeenSoundCardOperation(msg.GetString(0));
	                    break;
	                // isleave makes this case act once. Later copies are ignored while isleave
	                // stays true, and setting it also stops JoinedUsers updates.
	                case "LeaveBootMenu":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        if (!isleave)
	                        {
	                            isleave = true;
	                            // BootInSave is called twice: the first callback queues
	                            // LeaveMenuBottedOperation with field 0, and the second only sets
	                            // isGameLeave. The leave sends and lobby switch below run at once,
	                            // and the "You are Booted Out" message is shown last.
	                            BootInSave(string.Empty, () =>
	                            {
	                                isGameLeave = true;
	                                ExecuteOnMainThread.Enqueue(() =>
	                                {
	                                    rtest.LeaveMenuBottedOperation(msg.GetString(0));
	                                });
	                            }, null);
	                            Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
	                            BootInSave(string.Empty, () =>
	                            {
	                                isGameLeave = true;
	                                ExecuteOnMainThread.Enqueue(() =>
	                                {
	                                });
	                            }, null);
	                            pioconnection.Send("Leave", 1);
	
	                            for (int z = 0; z < connections.Count; z++)
	                            {
	                                if (connections[z] != null)
	                                {
	                                    connections[z].Send("Leave", 1);
	                                }
	                            }
	                            if (pioconnection != null)
	                            {
	                                pioconnection.Send("Leave", 1);
	                                pioconnection.Send("Leave", 1);
	                                pioconnection.Send("Leave", 1);
	                            }
	
	                            MenuLeave();
	                            GamePlayMenuPage gamemenupage =
	                                Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayMenuPage)) as
	                                    GamePlayMenuPage;
	                            gamemenupage.ExitToLobbyOperation();
	                            Invoke("ResetGameLeave", 5f);
	                            Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
	                            PopupPanelPage popup = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage))
	                                as PopupPanelPage;
	                            popup.PassMessage("You are Booted Out");
	                        }
	                    }
	                    break;
	                // Handled only when no game is connected and only for the local player. It
	                // signals lobbyhandler with "CONNECT", hides the login and connecting pages,
	                // fills the menu from fields 0 to 11 and the double at 14, and shows MenuPage.
	                case "PlayerDetail":
	                    if (!isgameConnected)
	                    {
	                        if (msg.GetString(0).Equals(PlayerProfile.Instance.teenpattiserverplayer.uniqueid))
	                        {
	                            MenuPage mpage =
	                                Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                            EventSender.SendEvent(lobbyhandler, "CONNECT");
	                            Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
	                            Singleton<Displayer>.Instance.Hide(typeof(LoginPage));
	                            mpage.SetPlayerDetail(msg.GetString(0), msg.GetString(1), msg.GetString(2),
	                                msg.GetString(3), msg.GetString(4),
	                                msg.GetString(5), msg.GetString(6), msg.GetString(7), msg.GetInt(8), msg.GetInt(9),
	                                msg.GetString(10), msg.GetInt(11), msg.GetDouble(14));
	                            // Name, hammer and shoes come from the local profile, not from
	                            // this message.
	                            mpage.SetPlayerNameChips(PlayerProfile.Instance.teenpattiserverplayer.playername,
	                                PlayerProfile.Instance.teenpattiserverplayer.hammer,
	                                PlayerProfile.Instance.teenpattiserverplayer.shoes);
	                            Singleton<Displayer>.Instance.Display(typeof(MenuPage));
	
	                            Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
	                            // As in LobbyGetRoomInfo, every connection whose hash text differs
	                            // from pioconnection's is disconnected. Here null entries are
	                            // skipped, not removed.
	                            this.currentconnectionid = pioconnection.GetHashCode().ToString();
	                            for (int x = 0; x < connections.Count; x++)
	                            {
	                                if (connections[x] != null)
	                                {
	                                    if (!connections[x].GetHashCode().ToString().Equals(currentconnectionid))
	                                    {
	                                        connections[x].Disconnect();
	                                    }
	                                }
	                            }
	                            if (!isFirstTimedeviceid)
	                            {
	                                isFirstTimedeviceid = true;
	
	                                LoginPage loginpage =
	                                    Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
	                                loginpage.SendDeviceDetail();
	                            }
	                        }
	                    }
	                    break;
	                case "TakeReferalID":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                    }
	                    break;
	                case "PlayerReferalID":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                    }
	                    break;
	                // Reports success to the in-app instance for the local player.
	                case "SuccessInApp":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TeenPattiPlayerInApp.instance.SuccessCurrentInApp(true);
	                    }
	                    break;
	                // Reports the failed purchase, calls SendFraudCase and marks the profile
	                // blocked before the popup appears. The return to the login page and the flag
	                // reset happen in the popup callback.
	                case "FailInApp":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TeenPattiPlayerInApp.instance.SuccessCurrentInApp(false);
	                        SendFraudCase();
	                        PlayerProfile.Instance.teenpattiserverplayer.isBlocked = true;
	                        Singleton<Displayer>.Instance.Display(
	                            new ErrorPopup.Popup("You are blocked ", () =>
	                            {
	                                Singleton<Displayer>.Instance.Display(typeof(LoginPage));
	                                Singleton<Displayer>.Instance.Hide(typeof(MenuPage));
	                                Singleton<Displayer>.Instance.Hide(typeof(GamePlayThreeCard));
	                                Singleton<Displayer>.Instance.Hide(typeof(InAppPage));
	                                Singleton<Displayer>.Instance.Hide(typeof(GlobalInAppPage));
	                                Singleton<Displayer>.Instance.Hide(typeof(GlobalShopPage));

	                                isRoomConnected = false;
	                                isLobbyConnected = false;
	                                isgameConnected = false;
	                                gameclient = null;
	                            }));
	
	
	                    }
	                    break;
	                // Fields 1 to 6 are year, month, day, hour, minute and second. The DateTime
	                // constructor throws ArgumentOutOfRangeException for values out of range, such
	                // as month 13. mpagec is refreshed from Displayer before use.
	                case "PlayerThreeBonusTime":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        int year = msg.GetInt(1);
	                        int month = msg.GetInt(2);
	                        int day = msg.GetInt(3);
	                        int hour = msg.GetInt(4);
	                        int min = msg.GetInt(5);
	                        int sec = msg.GetInt(6);
	                        DateTime dt = new DateTime(year, month, day, hour, min, sec);
	                        mpagec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpagec.SetBonusTime(dt);
	                    }
	                    break;
	                // Same six-field date layout as PlayerThreeBonusTime, passed to SetDailyBonus.
	                case "PlayerDailyBonus":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        int year = msg.GetInt(1);
	                        int month = msg.GetInt(2);
	                        int day = msg.GetInt(3);
	                        int hour = msg.GetInt(4);
	                        int min = msg.GetInt(5);
	                        int sec = msg.GetInt(6);
	                        DateTime dt = new DateTime(year, month, day, hour, min, sec);
	                        mpagec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpagec.SetDailyBonus(dt);
	                    }
	                    break;
	                case "DailyPriceChips":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        // The bonus goes through the menu only when there is no table
	                        // controller or its hidedobject is active. Otherwise the message is
	                        // consumed without effect.
	                        if (rtest == null || rtest.hidedobject.activeSelf)
	                        {
	                            MenuPage mpage =
	                                Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                            mpage.CollectDailyBonus(msg.GetString(1));
	                        }
	                    }
	                    break;
	                // Field 1 is the bonus amount. It goes to OffHundredBonusLoader as text and to
	                // the popup through decimal.Parse and convertToLacsAndCrores. The table record
	                // logs the pouch value from PlayerProfile, not field 1.
	                case "NoLimitClaimBonusAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.OffHundredBonusLoader(msg.GetString(1));
	                        Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
	                        PopupPanelPage popup =
	                            Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
	                        TeenPattiPlayerInApp.Response("HundredBonus");
	                        popup.PassMessageWithTitle("Hundred Bonus",
	                            "You got " + TeenPattiUtils.convertToLacsAndCrores(decimal.Parse(msg.GetString(1))) +
	                            " Chips .");
	                        TeenPattiServer.instance.CreateTableRecord("Hundred Bonus " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                case "AutoBootin":
	                    break;
	                // Field 1 is a string and fields 2 and 3 are ints. LogInApp is started as a
	                // coroutine on the in-app instance, so it keeps running across frames after
	                // this method returns.
	                case "SendInAppAdd":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TeenPattiPlayerInApp.ResponseInApp(msg.GetString(1), msg.GetInt(2), msg.GetInt(3));
	                        TeenPattiPlayerInApp.instance.StartCoroutine(TeenPattiPlayerInApp.instance.LogInApp());
	                    }
	                    break;
	                // TakeBonusSet runs before the bonus hour page is shown.
	                case "SendHourBonusAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        TakeBonusSet();
	                        MenuPage mpage =
	                            Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.ShowBonusHourPage();
	                    }
	                    break;
	                case "SendHundredBonusAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                    }
	                    break;
	                // Fields 1 and 2 are read as ints and passed to ShowInAppFrame.
	                case "SendUserGlobalPage":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        GlobalInAppPage gap =
	                            Singleton<Displayer>.Instance.GetTargetViewer(typeof(GlobalInAppPage)) as GlobalInAppPage;
	                        gap.ShowInAppFrame(msg.GetInt(1), msg.GetInt(2));
	                    }
	                    break;
	                // Leaves the table through rtest with the player's id, then calls
	                // Disconnect().
	                case "NoSufficientChips":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        rtest.LeaveMenuOperation(msg.GetString(0));
	                        Disconnect();
	                    }
	                    break;
	                case "Blocked":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        if (rtest != null && rtest.hidedobject.activeSelf)
	                        {
	
	                        }
	                        else
	                        {
	                            MenuPage mpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        }
	                    }
	                    break;
	                // SendVideoAds and SendVideoAdsStr below follow the same flow. One passes
	                // field 1 as an int and the other as a string to SetVideoAdsPopup, and their
	                // record labels differ.
	                case "SendVideoAds":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        menupage.SetVideoAdsPopup(msg.GetInt(1));
	
	                        TeenPattiPlayerInApp.Response("VideoAds");
	                        TeenPattiServer.instance.CreateTableRecord("Video Ads " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                case "SendVideoAdsStr":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage menupage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        menupage.SetVideoAdsPopup(msg.GetString(1));
	
	                        TeenPattiPlayerInApp.Response("VideoAds");
	                        TeenPattiServer.instance.CreateTableRecord("Video Ads1 " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                // Sends the FortuneWheel response and records the current pouch value.
	                case "SendFortuneWheelAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage gap1 = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        TeenPattiPlayerInApp.Response("FortuneWheel");
	                        TeenPattiServer.instance.CreateTableRecord("FortuneWheel Added " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	
	                case "VariationData":
	                    if (rtest != null)
	                    {
	                        // Text containing "NONE" resets the text, and any text without
	                        // "KAALAJAADU" also turns it off. So "NONE" triggers both calls and
	                        // "KAALAJAADU" triggers neither.
	                        if (msg.GetString(0).Contains("NONE"))
	                        {
	                            rtest.ResetKalaJaduText();
	                        }
	                        if (!msg.GetString(0).Contains("KAALAJAADU"))
	                        {
	                            rtest.OffKalaJaadu();
	                        }
	                    }
	                    break;
	                // Each membership case below calls one MenuPage method and then logs the pouch
	                // value under its own label.
	                case "MemberShipInAppAdd":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage mpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.MembershipDataAdd();
	                        TeenPattiServer.instance.CreateTableRecord("Membership InApp Add " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                case "MemberShipBalanceAdded":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage mpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.MemberShipBalanceAdded();
	                        TeenPattiServer.instance.CreateTableRecord("Membership Balance Added " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                case "MemberShipOfferCutTake":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	                        MenuPage mpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(MenuPage)) as MenuPage;
	                        mpage.MemberShipOfferCutTake();
	                        TeenPattiServer.instance.CreateTableRecord("Membership Ofer Cut  " + TeenPattiUtils
	                            .AddCommasOrConvertToLAndCr(PlayerProfile.Instance.playerdb.chippouch.GetPouch.Value));
	                    }
	                    break;
	                // Field 0 goes to OffLoaderoperation when a table controller exists.
	                case "OffLoader":
	                    if (rtest != null)
	                    {
	                        rtest.OffLoaderoperation(msg.GetString(0));
	                    }
	                    break;
	                case "PlayerTableID":
	                    if (PlayerProfile.Instance.teenpattiserverplayer.uniqueid.Equals(msg.GetString(0)))
	                    {
	
	                        // pvtcurrentindex 0 to 3 picks tableid1 to tableid4, and any other
	                        // value falls back to tableid1. For example, 2 picks tableid3 and 7
	                        // picks tableid1.
	                        double id = pvtcurrentindex == 0
	                            ? PlayerProfile.Instance.teenpattitabledatas.tableid1
	                            : pvtcurrentindex == 1
	                                ? PlayerProfile.Instance.teenpattitabledatas.tableid2
	                                : pvtcurrentindex == 2
	                                    ? PlayerProfile.Instance.teenpattitabledatas.tableid3 :
	                                    pvtcurrentindex == 3
	                                        ? PlayerProfile.Instance.teenpattitabledatas.tableid4
	                                        : PlayerProfile.Instance.teenpattitabledatas.tableid1;
	
	                        // The handler fires only when id's ToString text has at least five
	                        // characters: 12345 passes and 1234 does not. For a double the decimal
	                        // point counts, so 1234.5 (six characters) passes.
	                        if (pvttablehandler != null && id.ToString().Length >= 5)
	                        {
	
	                            EventSender.SendEvent(pvttablehandler, true);
	                        }
	                    }
	                    break;
	            }
	        }
	
	        // Removal runs for every message that reaches this point, whether or not it was
	        // handled.
	        try
	        {
	
	            // The slot is nulled and removed, then index steps back by one so that the loop
	            // increment returns to 0 for the new head.
	            msgList[index] = null;
	            msgList.RemoveAt(index);
	            index--;
	        }
	        catch (Exception ex)
	        {
	        }
	    }
		
	}
  
}
