/*
 * Keeps this partial class's link to the game server alive and shows how healthy it is. LateUpdate
 * runs each frame as a monitor: it reads flags such as isgameConnected, isLobbyConnected and
 * disconnected, paints the signal bars in towerlines and the text in towertext, and schedules
 * reconnects with Unity's Invoke. CheckServerTower marks the link strong and restarts pingtimer,
 * UpdateCheckingServerResponse drops it to medium after 11 quiet seconds, and red or lasting
 * yellow bars make LateUpdate show ConnectingPage and reconnect. Most other methods send one named
 * message through pioconnection, and two of them rewrite a UserDetails record in BigDB.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PlayerIOClient;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Advertisements;
using TMPro;


public partial class TeenPattiServer : MonoBehaviour
{
    /// <summary>
    /// Schedules Reconnect for 0.1 seconds later through Invoke instead of calling it here, so it
    /// runs on a later frame on the main thread.
    /// </summary>
    private void ReconnectGame()
    {
        Debug.Log("Reconnect ....");
        Invoke(nameof(Reconnect), 0.1f);
    }

    /// <summary>
    /// LateUpdate calls this only while isgameConnected is set. It does nothing unless rtest exists
    /// and its hidedobject is active.
    /// </summary>
    void UpdateCheckingServerResponse()
    {
        if (rtest != null && rtest.hidedobject.activeSelf)
        {
            // The first pass after isfirsttime is cleared paints the medium state once and sets
            // the flag, so later frames skip this block.
            if (isfirsttime == false)
            {
                isfirsttime = true;
                signaltower = 3f;
                // Medium state: bars 0 to 2 turn yellow and the rest dim to translucent dark gray.
                // With five bars, three are lit and two are gray. The color check only skips a
                // write that would change nothing.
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
                        towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                    }
                }
                towertext.text = "Medium";
                towertext.color = Color.yellow;
            }

            // diffpingtimer is the number of seconds since CheckServerTower last restarted
            // pingtimer. Example: pingtimer 100 and Time.time 111.5 give 11.5, which is past 11,
            // so the bars drop to medium.
            if (checkIsConnected)
            {
                diffpingtimer = Time.time - pingtimer;
                if (diffpingtimer > 11f)
                {
                    // Restarting pingtimer here limits the downgrade to once every 11 seconds
                    // instead of repainting on every frame.
                    pingtimer = Time.time;
                    signaltower = 3f;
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
                            towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                        }
                    }
                    towertext.text = "Medium";
                    towertext.color = Color.yellow;
                }
            }
        }
    }

    /// <summary>
    /// Marks the link strong: it restarts pingtimer, sets signaltower to 4, sets checkIsConnected
    /// and paints every bar green. Green bars make LateUpdate hide ConnectingPage (unless
    /// showswitch is set) and reset yellowtime.
    /// </summary>
    void CheckServerTower()
    {
        pingtimer = Time.time;
        signaltower = 4f;
        checkIsConnected = true;
        for (int x = 0; x < towerlines.Count; x++)
        {
            towerlines[x].color = Color.green;
        }
        towertext.text = "Strong";
        towertext.color = Color.green;
    }

    /// <summary>
    /// Sends "Leave" when a connection exists. It clears both connected flags at once, so the
    /// reconnect branches in LateUpdate, which need those flags, stop firing. DisconnectLobby tears
    /// the connection down half a second later, leaving time between the Send and the Disconnect.
    /// </summary>
    public void LobbyDisconnect()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Leave", 1);
        }
        isLobbyConnected = false;
        isgameConnected = false;
        Invoke(nameof(DisconnectLobby), 0.5f);
    }

    public void SendLeaveCallback()
    {
        var login = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
        // Clears isFirstTimedeviceid whether or not a connection exists. The "ManualLeave" message
        // is sent only when pioconnection is set.
        isFirstTimedeviceid = false;
        if (pioconnection != null)
        {
            pioconnection.Send("ManualLeave", 1);
        }
    }

    /// <summary>
    /// Clearing gameclient after Disconnect makes every guard that needs gameclient fail until it
    /// is set again. That includes FindRoomNew, TakeSwitchResponse, both save methods and the
    /// OtherDeviceLogin poll in LateUpdate.
    /// </summary>
    private void DisconnectLobby()
    {
        Disconnect();
        gameclient = null;
    }

    private void ReconnectLobby()
    {
    }

    /// <summary>
    /// Each read calls TeenPattiUtils.Encrypt on fbkey again. A null or empty fbkey returns an
    /// empty string without calling Encrypt.
    /// </summary>
    public string securityassign
    {
        get
        {
            if (string.IsNullOrEmpty(fbkey) == false)
            {
                return TeenPattiUtils.Encrypt(fbkey);
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Editor context-menu check that logs securityassign and its decryption. securityassign is
    /// read twice, so Encrypt runs twice.
    /// </summary>
    [ContextMenu("SecurityAssign")]
    void ContextSecurity()
    {
        Debug.Log("Security assign " + securityassign);
        Debug.Log("Decrypt Assign " + TeenPattiUtils.Decrypt(securityassign));
    }

    /// <summary>
    /// The same round trip on the enc field: one Encrypt, then a Decrypt of that stored result.
    /// </summary>
    [ContextMenu("EncryptDecrypt")]
    void EncDec()
    {
        var v = TeenPattiUtils.Encrypt(enc);
        Debug.Log("Security assign " + v);
        Debug.Log("Decrypt Assign " + TeenPattiUtils.Decrypt(v));
    }

    /// <summary>
    /// Runs only when pioconnection, gameclient and currentclient are all set. A null tn is
    /// replaced by an empty lambda, so GamePlaySearchRoom always gets a non-null callback.
    /// </summary>
    public void FindRoomNew()
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
            tn = tn ?? (x => { });
            GamePlaySearchRoom(currentTablename, tn);
        }
    }

    public void TakeSwitchResponse()
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
            // When tables already has entries, the switch happens now. Otherwise a room search for
            // currentTablename runs first, and ImmediateSwitchOp runs only when that search calls
            // back.
            if (tables.Count > 0)
            {
                gpage.ImmediateSwitchOp();
            }
            else
            {
                GamePlaySearchRoom(currentTablename, x =>
                {
                    gpage.ImmediateSwitchOp();
                });
            }
        }
    }

    /// <summary>
    /// Sets showswitch, which stops LateUpdate from hiding ConnectingPage when bars are green. It
    /// then shows that page and asks the server for "SwitchLeaveResp". TakeSwitchLeaveResp later
    /// runs the switch through TakeSwitchResponse.
    /// </summary>
    public void SwitchTableImmediate()
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
            showswitch = true;
            Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            pioconnection.Send("SwitchLeaveResp", 1);
        }
    }

    public void TakeSwitchLeaveResp()
    {
        TakeSwitchResponse();
    }

    /// <summary>
    /// The per-frame monitor runs after every Update. Order matters: disconnected is refreshed near
    /// the top, and the reconnect, indicator and polling branches below all read it in the same
    /// frame.
    /// </summary>
    private void LateUpdate()
    {
        // Runs every action queued in ExecuteOnMainThread, in queue order, on Unity's main thread.
        // An action that throws ends this frame's LateUpdate and leaves the remaining actions
        // queued.
        Action action;
        while (ExecuteOnMainThread.TryDequeue(out action))
        {
            action.Invoke();
        }

        // Hands the one-shot isupdatefocus flag over to isupupdatefocus on the first frame it is
        // seen.
        if (isupdatefocus)
        {
            isupdatefocus = false;
            isupupdatefocus = true;
        }

        // While isswitchleave stays set, rtest's game is reset and every bar is painted green, on
        // each frame.
        if (isswitchleave && rtest != null)
        {
            rtest.ResetAllGame();
            for (int x = 0; x < towerlines.Count; x++)
            {
                towerlines[x].color = Color.green;
            }
        }

        // disconnected is true when there is no connection object. Otherwise it mirrors
        // pioconnection.Connected.
        if (pioconnection == null)
        {
            disconnected = true;
        }

        if (isgameConnected && rtest != null)
        {
            rtest.hidedobject.gameObject.SetActive(true);
        }

        if (pioconnection != null)
        {
            disconnected = !pioconnection.Connected;
        }

        // Forces a full garbage collection on every 30th frame, which is twice a second at 60 fps.
        if (Time.frameCount % 30 == 0)
        {
            GC.Collect();
        }

        // While rtest's hidedobject is hidden and a gameclient exists, isLobbyConnected is set
        // true again at most once every 10 seconds, timed by lobbytimer.
        if (rtest != null && gameclient != null && rtest.hidedobject.activeSelf == false)
        {
            if ((Time.time - lobbytimer) > 10f)
            {
                lobbytimer = Time.time;
                if (isLobbyConnected == false)
                {
                    isLobbyConnected = true;
                }
            }
        }

        if (isgameConnected)
        {
            UpdateCheckingServerResponse();
        }

        // The tower object, its bars and its text are visible only while isgameConnected is set.
        if (isgameConnected == false)
        {
            towerobject.SetActive(false);
            for (int x = 0; x < towerlines.Count; x++)
            {
                towerlines[x].gameObject.SetActive(false);
            }
            towertext.gameObject.SetActive(false);
        }
        else
        {
            towerobject.SetActive(true);
            for (int x = 0; x < towerlines.Count; x++)
            {
                towerlines[x].gameObject.SetActive(true);
            }
            towertext.gameObject.SetActive(true);
        }

        // In-game recovery needs all of these: in game, disconnected, internet reported available,
        // and more than 11 seconds since currentTime. The lobby branch below shares currentTime,
        // so when one branch fires it also delays the other.
        if (isgameConnected && disconnected && TeenPattiInternet.instance != null && TeenPattiInternet.instance.isinternetavailable && (Time.time - currentTime) > 11f)
        {
            currentTime = Time.time;
            for (int x = 0; x < towerlines.Count; x++)
            {
                // Bars 0 to 3 turn yellow here, one more than the medium state in
                // UpdateCheckingServerResponse.
                if (x < 4)
                {
                    if (towerlines[x].color != Color.yellow)
                    {
                        towerlines[x].color = Color.yellow;
                    }
                }
                else
                {
                    towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                }
                Disconnect();
            }
            // With no connection object left, Reconnect is scheduled for 0.1 seconds later and the
            // weak state is painted. Only bar 0 turns red, the rest go gray, "Weak" is shown in
            // red and ConnectingPage appears. The red bar keeps ConnectingPage up through the
            // block at the next isgameConnected check.
            if (pioconnection == null)
            {
                Debug.Log("Reconnect ....");
                Invoke(nameof(Reconnect), 0.1f);
                for (int x = 0; x < towerlines.Count; x++)
                {
                    if (x < 1)
                    {
                        if (towerlines[x].color != Color.red)
                        {
                            towerlines[x].color = Color.red;
                        }
                    }
                    else
                    {
                        towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                    }
                }
                towertext.text = "Weak";
                towertext.color = Color.red;
                Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            }

            // The same weak state and reconnect apply when a connection object remains but reports
            // that it is not connected.
            if (pioconnection != null)
            {
                if (!pioconnection.Connected)
                {
                    Invoke(nameof(Reconnect), 0.1f);
                    for (int x = 0; x < towerlines.Count; x++)
                    {
                        if (x < 1)
                        {
                            if (towerlines[x].color != Color.red)
                            {
                                towerlines[x].color = Color.red;
                            }
                        }
                        else
                        {
                            towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                        }
                    }
                    towertext.text = "Weak";
                    towertext.color = Color.red;
                    Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
                }
            }
        }

        // While in game, bar colors drive the UI: any red bar shows ConnectingPage, and any green
        // bar hides it unless a switch is in progress.
        if (isgameConnected)
        {
            if (towerlines.Any(x => x.color == Color.red))
            {
                Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            }

            if (towerlines.Any(x => x.color == Color.green) && !showswitch)
            {
                Singleton<Displayer>.Instance.Hide(typeof(ConnectingPage));
            }

            // yellowtime adds up real seconds while any bar is yellow or red. Past 11 seconds,
            // unless rtest is in its winner operation, the connection is dropped and ReconnectRoom
            // is scheduled for 0.5 seconds later. At 60 fps that takes 661 frames of 1/60 second
            // each.
            if (towerlines.Any(x => x.color == Color.yellow) || towerlines.Any(x => x.color == Color.red))
            {
                yellowtime += Time.deltaTime;
                if (yellowtime > 11 && !rtest.isWinnerOperation)
                {
                    yellowtime = 0;
                    forcedisconnector = 0;
                    Disconnect();
                    Invoke(nameof(ReconnectRoom), 0.5f);
                }
            }

            // Any green bar clears yellowtime, so the 11-second count starts again only after the
            // bars leave the all-green state.
            if (towerlines.Any(x => x.color == Color.green))
            {
                yellowtime = 0;
            }
        }

        // Lobby recovery needs all of these: isLobbyConnected, disconnected, internet, mpage
        // visible, and 11 seconds since currentTime. An existing but dead connection is
        // disconnected before ReconnectRoom is scheduled for 0.5 seconds later.
        if (isLobbyConnected && disconnected && TeenPattiInternet.instance.isinternetavailable && mpage.hidedobject.activeSelf && (Time.time - currentTime) > 11f)
        {
            currentTime = Time.time;
            if (pioconnection == null)
            {
                Invoke(nameof(ReconnectRoom), 0.5f);
            }
            if (pioconnection != null)
            {
                if (!pioconnection.Connected)
                {
                    Disconnect();
                    Invoke(nameof(ReconnectRoom), 0.5f);
                }
            }
        }

        // Under the same lobby conditions, ConnectingPage is shown on every frame, whatever the
        // 11-second timer says.
        if (isLobbyConnected && disconnected && TeenPattiInternet.instance.isinternetavailable && mpage.hidedobject.activeSelf)
        {
            if (pioconnection != null && pioconnection.Connected)
            {
                disconnected = false;
                Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            }

            if (pioconnection == null)
            {
                disconnected = true;
                Singleton<Displayer>.Instance.Display(typeof(ConnectingPage));
            }
        }

        if (TeenPattiInternet.instance != null && TeenPattiInternet.instance.isinternetavailable == false)
        {
        }

        // Every 5 seconds in game, timed by servertimer, this forces a collection and calls
        // ServerResponseGet.
        if (isgameConnected && (Time.time - servertimer) > 5f)
        {
            GC.Collect();
            servertimer = Time.time;
            ServerResponseGet();
        }

        // At a table whose name does not contain "PRIVATE", and while both rtest and gpage are
        // visible, the switch-table button is enabled. A pending isRoomFind is turned into
        // isgamesearch once while connected.
        if (rtest != null && rtest.hidedobject.gameObject.activeSelf && gpage.hidedobject.activeSelf)
        {
            if (currentTablename.Contains("PRIVATE") == false)
            {
                gpage.switchtablebtn.interactable = true;
                if (pioconnection != null)
                {
                    if (isRoomFind && !disconnected)
                    {
                        isRoomFind = false;
                        if (isgamesearch == false)
                        {
                            isgamesearch = true;
                        }
                    }
                }
            }
        }

        // The room list is emptied whenever the game is not connected, so GetDifferentRoomName
        // never sees rooms from an earlier session.
        if (isgameConnected == false)
        {
            gameplayrooms.Clear();
        }

        // Polls OtherDeviceLogin with the login page's deviceuniqueid. dttime is drawn again from
        // 5 to 10 seconds after each poll. Example: a poll at 100 with a draw of 7.3 means the
        // next one comes after 107.3.
        if (pioconnection != null && gameclient != null)
        {
            if ((Time.time - timea) > dttime)
            {
                timea = Time.time;
                dttime = UnityEngine.Random.Range(5f, 10f);
                var login = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoginPage)) as LoginPage;
                OtherDeviceLogin(login.deviceuniqueid);
            }
        }
    }

    /// <summary>
    /// Returns the first entry in gameplayrooms that differs from connectedroomname. Example:
    /// ["A","B"] with "A" connected returns "B". An empty list also returns an empty string,
    /// because All is true for an empty sequence.
    /// </summary>
    public string GetDifferentRoomName()
    {
        if (gameplayrooms.All(x => x.Equals(connectedroomname)))
        {
            return string.Empty;
        }
        else
        {
            for (int x = 0; x < gameplayrooms.Count; x++)
            {
                if (!gameplayrooms[x].Equals(connectedroomname))
                {
                    return gameplayrooms[x];
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// This runs through Invoke after a delay, so it checks again: it does nothing while rtest's
    /// hidedobject is active. It calls TeenPattiReconnectRoom only when there is no connection or
    /// the existing one reports that it is not connected, so a live connection is left alone.
    /// </summary>
    private void ReconnectRoom()
    {
        if (rtest != null && rtest.hidedobject.activeSelf)
        {
            return;
        }
        if (pioconnection == null)
        {
            TeenPattiReconnectRoom();
        }
        else
        {
            if (!pioconnection.Connected)
            {
                TeenPattiReconnectRoom();
            }
        }
    }

    /// <summary>
    /// Its (object sender, string m) shape fits a disconnect event handler. It clears the room and
    /// reconnect flags and sets disconnected. In game it paints the same three yellow bars as the
    /// medium state but labels them "Weak" in yellow, and those yellow bars start the yellowtime
    /// count in LateUpdate.
    /// </summary>
    private void Disconnection(object sender, string m)
    {
        disconnected = true;
        isRoomConnected = false;
        isreconnecting = false;
        if (rtest != null && rtest.hidedobject.activeSelf)
        {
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
                    towerlines[x].color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
                }
            }
            towertext.text = "Weak";
            towertext.color = Color.yellow;
        }
    }

    private void Reconnect()
    {
        // Acts only in game with internet available. It dispatches on coni from 1 to 18 to the
        // matching UserNOperation method, and any other value does nothing.
        if (rtest.hidedobject.activeSelf && isgameConnected && TeenPattiInternet.instance.isinternetavailable)
        {
            switch (coni)
            {
                case 1:
                    User1Operation();
                    break;
                case 2:
                    User2Operation();
                    break;
                case 3:
                    User3Operation();
                    break;
                case 4:
                    User4Operation();
                    break;
                case 5:
                    User5Operation();
                    break;
                case 6:
                    User6Operation();
                    break;
                case 7:
                    User7Operation();
                    break;
                case 8:
                    User8Operation();
                    break;
                case 9:
                    User9Operation();
                    break;
                case 10:
                    User10Operation();
                    break;
                case 11:
                    User11Operation();
                    break;
                case 12:
                    User12Operation();
                    break;
                case 13:
                    User13Operation();
                    break;
                case 14:
                    User14Operation();
                    break;
                case 15:
                    User15Operation();
                    break;
                case 16:
                    User16Operation();
                    break;
                case 17:
                    User17Operation();
                    break;
                case 18:
                    User18Operation();
                    break;
            }
        }
    }

    public void LoadRoom()
    {
    }

    void CreateCard()
    {
        if (isOneTime == false)
        {
            isOneTime = true;
        }
    }

    /// <summary>
    /// Sends the three-hour bonus chips and hammer values taken from LoadResources' defaultvalues.
    /// </summary>
    public void SendBonusAmountAdd()
    {
        if (pioconnection != null)
        {
            var load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
            pioconnection.Send("HourBonusAddSave", load.defaultvalues.threebonuschips, load.defaultvalues.threebonushammer);
        }
    }

    /// <summary>
    /// Each Send method from here on sends one named message with its arguments. When pioconnection
    /// is null, the call is dropped with no error and nothing is queued.
    /// </summary>
    public void SendGetReferalCode(string playerid)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("LoadReferalID", playerid);
        }
    }

    public void SendGetRecord(string playerid)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Record", playerid);
        }
    }

    public void SendVerifyRecord(string playerid)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Verify", playerid);
        }
    }

    public void SendVideoAdCon()
    {
        Debug.Log("Send Video Connection ");
        if (pioconnection != null)
        {
            pioconnection.Send("VideoAdConnection");
        }
    }

    public void SendCreateReferalID()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("CreateReferalID");
        }
    }

    public void SendCutOfferAmount(int id)
    {
        if (pioconnection != null)
        {
            // The time sent is the device's local clock, not UTC, split into six integer fields
            // after the offer id.
            pioconnection.Send("MembershipOfferCut", id, System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
        }
    }

    public void SendPotLimit()
    {
        if (pioconnection != null)
        {
        }
    }

    /// <summary>
    /// pvtcurrentindex is stored even without a connection, but the handler is stored in
    /// pvttablehandler only when the request is sent.
    /// </summary>
    public void SendCreatePrivateTable(int index, Action<bool> handler = null)
    {
        pvtcurrentindex = index;
        if (pioconnection != null)
        {
            pvttablehandler = handler;
            // The index picks the table field: 0 gives "Tone", 1 "Ttwo", 2 "Tsevenfive", 3
            // "Tfiftylakh", and any other value, such as 7, falls back to "Tone".
            var fieldname = index == 0 ? "Tone" : index == 1 ? "Ttwo" : index == 2 ? "Tsevenfive" : index == 3 ? "Tfiftylakh" : "Tone";
            pioconnection.Send("CreatePrivateTable", Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid, fieldname);
        }
    }

    public void SendGlobalPageOpen(int indexpos)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("UserGlobalPage", indexpos);
        }
    }

    public void SendInOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("InOperation");
        }
    }

    public void SendGetCardAndMinimumBetAmount()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("GetServerCardMinimumTurnAmount");
        }
    }

    public void SendGetPotLimit()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("GetPotLimit");
        }
    }

    public void SendHundredNoLimitBonus()
    {
        // LoadResources is looked up before the connection check. The hundred-bonus chip value is
        // sent as a string.
        var load = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        if (pioconnection != null)
        {
            pioconnection.Send("NoLimitClaim", load.defaultvalues.hundredbonuschips.ToString());
        }
    }

    public void SendOutOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("OutOperation");
        }
    }

    public void SendMuflisVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Muflis");
        }
    }

    public void SendAK47Variation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("AK");
        }
    }

    public void SendTripleNineVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("TripleNine");
        }
    }

    public void SendFortuneWheelData(int chips, int hammer, int shoes)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("FortuneWheel", chips, hammer, shoes);
        }
    }

    public void SendFaceOffVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("FaceOff");
        }
    }

    public void SendTenXBootVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("TenX");
        }
    }

    public void SendShoeAnimation(string targetid)
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Shoe", targetid);
        }
    }

    public void SendHighJoker()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("HighJoker");
        }
    }

    public void SendKaalaJaaduOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("KaalaJaadu");
        }
    }

    public void SendBackMenuOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("BackMenuOperation");
        }
    }

    public void SendBajrangiOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Bajrangi");
        }
    }

    public void SendLowJokerVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("LowJoker");
        }
    }

    public void SendCheckInApp()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("CheckInAppResponse");
        }
    }

    public void SendInOutVariation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("InOut");
        }
    }

    public void SendGetWinnerData()
    {
        if (pioconnection != null)
        {
            // "GTPWinner" and the game actions below it (Chaal, SendSeen, Pack) each send only a
            // constant float argument of 1.
            pioconnection.Send("GTPWinner", 1f);
        }
    }

    public void SendChaal()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Chaal", 1f);
        }
    }

    public void SendSeenOperation()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("SendSeen", 1f);
        }
    }

    public void SendPack()
    {
        if (pioconnection != null)
        {
            pioconnection.Send("Pack", 1f);
        }
    }

    /// <summary>
    /// Stores the limit and clears isvvipcheck. NonVipLimitSet runs 3 seconds later through Invoke
    /// by name, so renaming that method breaks this call without any compile error.
    /// </summary>
    public void LimitNonVVIpMembers(decimal limit)
    {
        isvvipcheck = false;
        nonviplimitval = limit;
        Debug.Log("Non VVIP Limit " + nonviplimitval);
        Invoke("NonVipLimitSet", 3f);
    }

    /// <summary>
    /// Adds chips, hammer and shoes to the UserDetails record for playerid, with ChipsProcessPage
    /// shown during the database round trip.
    /// </summary>
    public void SavePlayerChipsHammerShoes(string playerid, string addedchips, int hammer, int shoes, Action<bool> successhandler = null)
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
            Singleton<Displayer>.Instance.Display(typeof(ChipsProcessPage));
            gameclient.BigDB.LoadOrCreate("UserDetails", playerid, (DatabaseObject x) => {
                // The rewrite goes on only when the loaded object has more than one property and
                // contains "chips". Otherwise neither callback runs and ChipsProcessPage is not
                // hidden here.
                if (x != null)
                {
                    var playerdb = new PlayerDBSave();
                    if (x.Count > 0 && x.Count > 1)
                    {
                        if (x.Contains("chips"))
                        {
                            playerdb.chips = x.GetString("chips");
                            playerdb.coins = "0";
                            playerdb.playername = x.GetString("PlayerName");
                            playerdb.facebookid = x.GetString("FbId");
                            playerdb.id = x.GetString("Id");
                            playerdb.guestid = x.GetString("GuestID");
                            playerdb.guestname = x.GetString("GuestName");
                            playerdb.facebookname = x.GetString("FbName");
                            playerdb.bonustime = x.GetDateTime("DateTime");
                            playerdb.hammer = x.GetInt("Hammer");
                            playerdb.shoes = x.GetInt("Shoes");
                            playerdb.tableids = x.GetString("TableIds");
                            playerdb.avatarid = x.GetInt("AvatarID");
                            playerdb.dailybonus = x.GetDateTime("DailyBonus");
                            playerdb.createdDate = x.GetDateTime("CreatedDate");
                            playerdb.isBlocked = x.GetBool("IsBlock");
                            playerdb.nolimitplayed = x.GetInt("NoLimitPlayed");
                            playerdb.variationplayed = x.GetInt("VariationPlayed");
                            playerdb.adscounter = x.GetInt("AdsCounter");
                            if (x.Contains("ReferalCode"))
                            {
                                playerdb.referalid = x.GetDouble("ReferalCode");
                            }
                            else
                            {
                                playerdb.referalid = 0;
                            }
                            // Both chip values are strings parsed as decimal. Example: "500" added
                            // to a stored "1250.5" gives 1750.5. Text that is not a number makes
                            // decimal.Parse throw inside this callback.
                            decimal finalchips = decimal.Parse(addedchips) + decimal.Parse(playerdb.chips);
                            // Every field is written back with its current value, except that
                            // coins becomes "0", AdsCounter becomes 0, and chips, LChips, Hammer
                            // and Shoes take the added totals. A missing ReferalCode is saved as
                            // 0.
                            x.Set("coins", string.Empty + playerdb.coins);
                            x.Set("chips", string.Empty + finalchips);
                            x.Set("Id", playerdb.id);
                            x.Set("PlayerName", playerdb.playername);
                            x.Set("GuestID", playerdb.guestid);
                            x.Set("GuestName", playerdb.guestname);
                            x.Set("FbId", playerdb.facebookid);
                            x.Set("FbName", playerdb.facebookname);
                            x.Set("Hammer", (playerdb.hammer + hammer));
                            x.Set("Shoes", (playerdb.shoes + shoes));
                            x.Set("TableIds", playerdb.tableids);
                            x.Set("AvatarID", playerdb.avatarid);
                            // LChips keeps the same total as a double, made by formatting the
                            // decimal and parsing that text.
                            x.Set("LChips", double.Parse(finalchips.ToString()));
                            x.Set("DateTime", playerdb.bonustime);
                            x.Set("CreatedDate", playerdb.createdDate);
                            x.Set("DailyBonus", playerdb.dailybonus);
                            x.Set("IsBlock", playerdb.isBlocked);
                            x.Set("NoLimitPlayed", playerdb.nolimitplayed);
                            x.Set("VariationPlayed", playerdb.variationplayed);
                            x.Set("AdsCounter", 0);
                            x.Set("ReferalCode", playerdb.referalid);
                            // On success the handler gets true, the progress page closes, and the
                            // new totals go to mpage through SendChips. On failure the handler
                            // gets false and the page still closes.
                            x.Save(true, () => {
                                EventSender.SendEvent(successhandler, true);
                                Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));

                                SendChips(fbkey, finalchips + string.Empty, playerdb.playername, playerdb.guestid, playerdb.guestname, playerdb.facebookid, playerdb.facebookname, playerdb.hammer, playerdb.shoes, playerdb.tableids, playerdb.avatarid, playerdb.referalid);
                            }, (PlayerIOError error) => {
                                EventSender.SendEvent(successhandler, false);
                                Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                            });
                        }
                    }
                }
            });
        }
    }

    /// <summary>
    /// Makes no network call. It only forwards the values to mpage.SetPlayerDetail with coins fixed
    /// at "0".
    /// </summary>
    public void SendChips(string fbkey, string chips, string playername, string guestid, string guestname, string fbid, string fbname, int hammer, int shoes, string tableids, int avatarid, double referalid)
    {
        mpage.SetPlayerDetail(fbkey, chips, "0", playername, guestid, guestname, fbid, fbname, hammer, shoes, tableids, avatarid, referalid);
    }

    /// <summary>
    /// Only waits 5 seconds for each entry in users, 15 seconds for three, and does no other work.
    /// </summary>
    private IEnumerator WaitAndSaveUserChips(List<string> users)
    {
        for (int x = 0; x < users.Count; x++)
        {
            yield return new WaitForSeconds(5f);
        }
    }

    /// <summary>
    /// Uses the same load-and-rewrite as SavePlayerChipsHammerShoes, with these differences: chips
    /// replaces the stored value instead of adding to it, hammer and shoes stay unchanged, and no
    /// progress page or SendChips is involved.
    /// </summary>
    public void SaveOtheruserDetails(string playerkey, string chips, Action<bool> successhandler = null)
    {
        if (pioconnection != null && gameclient != null && currentclient != null)
        {
            gameclient.BigDB.LoadOrCreate("UserDetails", playerkey, (DatabaseObject x) => {
                if (x != null)
                {
                    var playerdb = new PlayerDBSave();
                    if (x.Count > 0 && x.Count > 1)
                    {
                        if (x.Contains("chips"))
                        {
                            playerdb.chips = x.GetString("chips");
                            playerdb.coins = "0";
                            playerdb.playername = x.GetString("PlayerName");
                            playerdb.facebookid = x.GetString("FbId");
                            playerdb.id = x.GetString("Id");
                            playerdb.guestid = x.GetString("GuestID");
                            playerdb.guestname = x.GetString("GuestName");
                            playerdb.facebookname = x.GetString("FbName");
                            playerdb.bonustime = x.GetDateTime("DateTime");
                            playerdb.hammer = x.GetInt("Hammer");
                            playerdb.shoes = x.GetInt("Shoes");
                            playerdb.tableids = x.GetString("TableIds");
                            playerdb.avatarid = x.GetInt("AvatarID");
                            playerdb.dailybonus = x.GetDateTime("DailyBonus");
                            playerdb.createdDate = x.GetDateTime("CreatedDate");
                            playerdb.isBlocked = x.GetBool("IsBlock");
                            playerdb.nolimitplayed = x.GetInt("NoLimitPlayed");
                            playerdb.variationplayed = x.GetInt("VariationPlayed");
                            playerdb.adscounter = x.GetInt("AdsCounter");
                            if (x.Contains("ReferalCode"))
                            {
                                playerdb.referalid = x.GetDouble("ReferalCode");
                            }
                            else
                            {
                                playerdb.referalid = 0;
                            }
                            x.Set("coins", string.Empty + playerdb.coins);
                            x.Set("chips", string.Empty + chips);
                            x.Set("Id", playerdb.id);
                            x.Set("PlayerName", playerdb.playername);
                            x.Set("GuestID", playerdb.guestid);
                            x.Set("GuestName", playerdb.guestname);
                            x.Set("FbId", playerdb.facebookid);
                            x.Set("FbName", playerdb.facebookname);
                            x.Set("Hammer", playerdb.hammer);
                            x.Set("Shoes", playerdb.shoes);
                            x.Set("TableIds", playerdb.tableids);
                            x.Set("AvatarID", playerdb.avatarid);
                            // double.Parse(chips) throws on text that is not a number. For "2000",
                            // chips is saved as "2000" and LChips as 2000.0.
                            x.Set("LChips", double.Parse(chips));
                            x.Set("DateTime", playerdb.bonustime);
                            x.Set("CreatedDate", playerdb.createdDate);
                            x.Set("DailyBonus", playerdb.dailybonus);
                            x.Set("IsBlock", playerdb.isBlocked);
                            x.Set("NoLimitPlayed", playerdb.nolimitplayed);
                            x.Set("VariationPlayed", playerdb.variationplayed);
                            x.Set("AdsCounter", 0);
                            x.Set("ReferalCode", playerdb.referalid);
                            x.Save(true, () => {
                                EventSender.SendEvent(successhandler, true);
                            }, (PlayerIOError error) => {
                                EventSender.SendEvent(successhandler, false);
                            });
                        }
                    }
                }
            });
        }
    }
}
