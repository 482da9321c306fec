/*
 * Grants a monthly reward and a festival gift at most once per period, and enforces a daily limit
 * on rewarded videos. Each grant starts by comparing the server date with dates from LoadResources
 * defaults. A matching date makes the code load or create a per-player BigDB record keyed by
 * fbkey, decide whether a grant is due, and schedule the write by name through Invoke.
 * LoadSetRewardDB sets the shared newrecord and isPassMessage fields before it schedules
 * SetRewardDB, which reads both later. CheckRewardedVideoCounter keeps a per-day count in the
 * RewardBonus table and reports to a handler whether another video is allowed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using PlayerIOClient;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Linq;
using TMPro;
using Facebook.Unity;

public partial class TeenPattiServer : MonoBehaviour
{
    //Add the monthly reward chips to the player record
    void SetRewardDB()
    {
        // drewardvalue is used only for the popup text; the chip total written comes from
        // newrecord, which LoadSetRewardDB set to the pouch balance plus the reward before
        // scheduling this call.
        LoadResources loadrec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        drewardvalue = decimal.Parse(loadrec.defaultvalues.rewardamount);
        gameclient.BigDB.LoadOrCreate("UserDetails", fbkey, delegate (DatabaseObject dbObject)
        {
            if (dbObject != null)
            {
                PlayerDBSave PD = new PlayerDBSave();
                // Proceeds only when the record holds more than one property and has a chips
                // field; otherwise nothing is written and no popup appears.
                if (dbObject.Count > 0 && dbObject.Count > 1 && dbObject.Contains("chips"))
                {
                    PD.chips = dbObject.GetString("chips");
                    PD.coins = "0";
                    PD.playername = dbObject.GetString("PlayerName");
                    PD.facebookid = dbObject.GetString("FbId");
                    PD.id = dbObject.GetString("Id");
                    PD.guestid = dbObject.GetString("GuestID");
                    PD.guestname = dbObject.GetString("GuestName");
                    PD.facebookname = dbObject.GetString("FbName");
                    PD.bonustime = dbObject.GetDateTime("DateTime");
                    PD.hammer = dbObject.GetInt("Hammer");
                    PD.shoes = dbObject.GetInt("Shoes");
                    PD.tableids = dbObject.GetString("TableIds");
                    PD.avatarid = dbObject.GetInt("AvatarID");
                    PD.dailybonus = dbObject.GetDateTime("DailyBonus");
                    PD.createdDate = dbObject.GetDateTime("CreatedDate");
                    PD.isBlocked = dbObject.GetBool("IsBlock");
                    PD.nolimitplayed = dbObject.GetInt("NoLimitPlayed");
                    PD.variationplayed = dbObject.GetInt("VariationPlayed");
                    PD.adscounter = dbObject.GetInt("AdsCounter");
                    // Records without a referral code are saved back with 0.
                    if (dbObject.Contains("ReferalCode"))
                    {
                        PD.referalid = dbObject.GetDouble("ReferalCode");
                    }
                    else
                    {
                        PD.referalid = 0;
                    }

                    // This guard stops a second grant when SetRewardDB runs twice (it is invoked
                    // at 1 and 3 seconds). For example, stored chips 1000 and a reward of 500 give
                    // newrecord 1500, so the first run writes 1500. The second run finds 1500 is
                    // not greater than 1500 and skips.
                    if (newrecord > decimal.Parse(PD.chips))
                    {
                        // The whole record is rewritten with the values just read. Only coins
                        // (reset to "0"), chips and LChips (set to newrecord) and AdsCounter
                        // (reset to 0) change.
                        dbObject.Set("coins", string.Empty + PD.coins);
                        dbObject.Set("chips", string.Empty + newrecord);
                        dbObject.Set("Id", PD.id);
                        dbObject.Set("PlayerName", PD.playername);
                        dbObject.Set("GuestID", PD.guestid);
                        dbObject.Set("GuestName", PD.guestname);
                        dbObject.Set("FbId", PD.facebookid);
                        dbObject.Set("FbName", PD.facebookname);
                        dbObject.Set("Hammer", PD.hammer);
                        dbObject.Set("Shoes", PD.shoes);
                        dbObject.Set("TableIds", PD.tableids);
                        dbObject.Set("AvatarID", PD.avatarid);
                        dbObject.Set("LChips", double.Parse(newrecord.ToString()));
                        dbObject.Set("DateTime", PD.bonustime);
                        dbObject.Set("CreatedDate", PD.createdDate);
                        dbObject.Set("DailyBonus", PD.dailybonus);
                        dbObject.Set("IsBlock", PD.isBlocked);
                        dbObject.Set("NoLimitPlayed", PD.nolimitplayed);
                        dbObject.Set("VariationPlayed", PD.variationplayed);
                        dbObject.Set("AdsCounter", 0);
                        dbObject.Set("ReferalCode", PD.referalid);
                        // On success the progress page is hidden and the user details are sent.
                        // The popup and table record follow only the first time after
                        // LoadSetRewardDB reset isPassMessage.
                        dbObject.Save(true, delegate ()
                        {
                            Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));

                            SendUserDetailToServer();
                            if (!isPassMessage)
                            {
                                isPassMessage = true;
                                Singleton<Displayer>.Instance.Display(typeof(PopupPanelPage));
                                PopupPanelPage ppp = Singleton<Displayer>.Instance.GetTargetViewer(typeof(PopupPanelPage)) as PopupPanelPage;
                                ppp.PassMessageWithTitle("Monthly Reward", "You got " + TeenPattiUtils.convertToLacsAndCrores(drewardvalue) + " Chips .");
                                instance.CreateTableRecord("Monthly Reward " + TeenPattiUtils.AddCommasOrConvertToLAndCr(newrecord));
                            }

                        }
                        , delegate (PlayerIOError error)
                        {
                        });
                    }
                }
            }
        });
    }

    /// <summary>
    /// Handles the festival gift in the FestivalGift table; the stored record is matched against
    /// today by Day alone. newrecord is recomputed here from the festival amount, and isPassMessage
    /// is cleared before any scheduled grant runs.
    /// </summary>
    public void LoadSetFestivalDB(bool isprofitday, int day, int month, int year)
    {
        LoadResources loadrec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        newrecord = Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value + decimal.Parse(loadrec.defaultvalues.festivalamount);
        isPassMessage = false;
        if (pioconnection != null && gameclient != null)
        {
            gameclient.BigDB.LoadOrCreate("FestivalGift", fbkey, delegate (DatabaseObject dbObject)
        {
            if (dbObject != null)
            {
                if (dbObject.Count > 0)
                {
                    if (isprofitday)
                    {
                        bool isreward = false;
                        isrewardget = dbObject.GetBool("IsReward");
                        int cday = dbObject.GetInt("Day");
                        // The gap is zero only when the stored Day equals today's day. In that
                        // case an already-rewarded record stays IsReward true and the progress
                        // page is hidden.
                        int gap = Math.Abs(cday - day);
                        if (gap > 0)
                        {
                            isreward = false;
                        }
                        else
                        {
                            if (isrewardget)
                            {
                                isreward = true;
                            }
                            Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                        }

                        // A stored IsReward of false triggers the grant: the flag is saved as true
                        // and SetFestRewardDB is scheduled twice. For example, a record saved as
                        // Day 5 with IsReward true, checked on festival day 6, is saved as Day 6
                        // with IsReward false and no grant. The next check that day then grants.
                        if (!isrewardget)
                        {
                            isreward = true;
                            Invoke("SetFestRewardDB", 1);
                            Invoke("SetFestRewardDB", 3);
                            Singleton<Displayer>.Instance.Display(typeof(ChipsProcessPage));
                        }
                        dbObject.Set("IsReward", isreward);
                        dbObject.Set("Day", day);
                        dbObject.Set("Month", month);
                        dbObject.Set("Year", year);
                    }
                    else
                    {
                        // Off the festival day, isprofitday is false, so the record is stamped
                        // with today and IsReward false.
                        dbObject.Set("IsReward", isprofitday);
                        dbObject.Set("Day", day);
                        dbObject.Set("Month", month);
                        dbObject.Set("Year", year);
                    }
                }
                else
                {
                    // A newly created record on the festival day grants at once and marks IsReward
                    // true.
                    if (isprofitday)
                    {
                        dbObject.Set("IsReward", true);
                        Invoke("SetFestRewardDB", 1);
                        Invoke("SetFestRewardDB", 3);
                    }
                    else
                    {
                        dbObject.Set("IsReward", false);
                    }

                    dbObject.Set("Day", day);
                    dbObject.Set("Month", month);
                    dbObject.Set("Year", year);
                }

                // The festival record is saved with empty success and error callbacks, so failures
                // go unreported.
                dbObject.Save(true, delegate ()
                {
                }
                , delegate (PlayerIOError error)
                {
                });
            }

        });
        }
    }

    //Check Profit and Loss for Bonus
    public void LoadSetRewardDB(bool isprofitday, int day, int month, int year)
    {
        // Snapshot of the target chip total: pouch balance plus the configured monthly reward.
        // SetRewardDB writes it only if it exceeds the stored chips.
        LoadResources loadrec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        newrecord = Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value + decimal.Parse(loadrec.defaultvalues.rewardamount);
        isPassMessage = false;
        if (pioconnection != null && gameclient != null)
        {
            gameclient.BigDB.LoadOrCreate("RewardDayChips", fbkey, delegate (DatabaseObject dbObject)
            {
                if (dbObject != null)
                {
                    if (dbObject.Count > 0)
                    {
                        // When the record exists and it is not the reward month, no field is
                        // changed and the record is saved as loaded.
                        if (isprofitday)
                        {
                            bool isreward = false;
                            isrewardget = dbObject.GetBool("IsReward");
                            // Unlike the festival path, this compares the stored Month with the
                            // current month. A stored month of 3 and a current month of 3 give gap
                            // 0.
                            int cmonth = dbObject.GetInt("Month");
                            int gap = Math.Abs(cmonth - month);
                            if (gap > 0)
                            {
                                isreward = false;
                            }
                            else
                            {
                                if (isrewardget)
                                {
                                    isreward = true;
                                }
                                Singleton<Displayer>.Instance.Hide(typeof(ChipsProcessPage));
                            }

                            // The grant is scheduled only when the stored flag is false. It then
                            // shows the progress page, which SetRewardDB hides after a successful
                            // save.
                            if (!isrewardget)
                            {
                                isreward = true;
                                Invoke("SetRewardDB", 1);
                                Invoke("SetRewardDB", 3);
                                Singleton<Displayer>.Instance.Display(typeof(ChipsProcessPage));
                            }
                            dbObject.Set("IsReward", isreward);
                            dbObject.Set("Day", day);
                            dbObject.Set("Month", month);
                            dbObject.Set("Year", year);
                        }
                    }
                    else
                    {
                        // A new record takes the current date; IsReward is true only in the reward
                        // month, and only then is SetRewardDB scheduled.
                        dbObject.Set("IsReward", isprofitday);
                        dbObject.Set("Day", day);
                        dbObject.Set("Month", month);
                        dbObject.Set("Year", year);
                        if (isprofitday)
                        {
                            Invoke("SetRewardDB", 1);
                            Invoke("SetRewardDB", 3);
                        }
                    }

                    // After any successful save, FestGiftReward is scheduled five seconds later
                    // through ExecuteOnMainThread, once per isfestgift being false.
                    dbObject.Save(true, delegate ()
                    {
                        if (!isfestgift)
                        {
                            isfestgift = true;
                            ExecuteOnMainThread.Enqueue(() =>
                            {
                                Invoke("FestGiftReward", 5);
                            });
                        }

                    }
                    , delegate (PlayerIOError error)
                    {
                        // Only AlreadyExists errors are logged; every other save error is ignored.
                        if (error.ErrorCode == ErrorCode.AlreadyExists)
                        {
                            Debug.Log("PlayerIO Errror " + error.Message);
                        }
                    });
                }

            });
        }
    }

    /// <summary>
    /// The monthly reward applies when the configured month and year both equal the server's,
    /// whatever the day. Only then are serverday, servermonth and serveryear stored. Nothing
    /// happens at all when isRewardAvailable is false.
    /// </summary>
    public void RewardDayMonthYear(int day, int month, int year)
    {
        LoadResources loadrec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        if (loadrec.defaultvalues.isRewardAvailable)
        {
            int monthgap = Math.Abs(loadrec.defaultvalues.rewardmonth - month);
            int yeargap = Math.Abs(loadrec.defaultvalues.rewardyear - year);
            if (monthgap == 0 && yeargap == 0)
            {
                serverday = day;
                servermonth = month;
                serveryear = year;
                LoadSetRewardDB(true, day, month, year);
            }
            else
            {
                LoadSetRewardDB(false, day, month, year);
            }
        }
    }

    public void FestivalDayMonthYear(int day, int month, int year)
    {
        LoadResources loadrec = Singleton<Displayer>.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
        if (loadrec.defaultvalues.isFestivalAvailable)
        {

            // The festival needs day, month and year all equal; for example, festday 14 with
            // server day 15 gives daygap 1 and takes the non-festival path.
            int daygap = Math.Abs(loadrec.defaultvalues.festday - day);
            int monthgap = Math.Abs(loadrec.defaultvalues.festmonth - month);
            int yeargap = Math.Abs(loadrec.defaultvalues.festyear - year);
            if (daygap == 0 && monthgap == 0 && yeargap == 0)
            {
                serverday = day;
                servermonth = month;
                serveryear = year;
                LoadSetFestivalDB(true, day, month, year);
            }
            else
            {
                LoadSetFestivalDB(false, day, month, year);
            }
        }

    }

    /// <summary>
    /// Calls LoadCheckGamePlayRoomID for every player in the list except the local player and any
    /// player with an empty uniqueid.
    /// </summary>
    public void CheckPlayerLiveInRoom(List<TeenPattiPlayer> players)
    {
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].playerdata.uniqueid != Singleton<PlayerProfile>.Instance.teenpattiserverplayer.uniqueid)
                if (!string.IsNullOrEmpty(players[i].playerdata.uniqueid))
                {
                    LoadCheckGamePlayRoomID(players[i].playerdata.uniqueid);
                }
        }
    }

    public void CheckRewardedVideoCounter(System.Action<bool> handler = null)
    {
        // The handler is kept in videohandler so the asynchronous BigDB callback can answer it.
        videohandler = handler;
        if (pioconnection != null && currentclient != null)
        {
            // With nolimitvideo set, the video is allowed without reading or updating the counter.
            if (nolimitvideo)
            {
                EventSender.SendEvent(videohandler, true);
            }
            else
                currentclient.BigDB.LoadOrCreate("RewardBonus", fbkey, (DatabaseObject dbObject) =>
                {
                    if (dbObject.Count > 0)
                    {
                        int cday = dbObject.GetInt("Day");
                        int gap = Math.Abs(cday - currentvideoday);
                        int count = dbObject.GetInt("Counter");
                        // A stored Day equal to currentvideoday means the count continues for
                        // today; otherwise it restarts.
                        if (gap == 0)
                        {
                            // Counts 0 through 6 allow a video and increment the count, so at most
                            // seven videos are approved per day. For example, a count of 6 is
                            // allowed and saved as 7, and the next request is refused. The
                            // increment happens only when a handler was passed.
                            if (count < 7)
                            {
                                if (videohandler != null)
                                {
                                    EventSender.SendEvent(videohandler, true);
                                    count++;
                                }
                            }
                            else
                            {
                                if (videohandler != null)
                                {
                                    EventSender.SendEvent(videohandler, false);
                                }
                            }
                        }
                        else
                        {
                            if (videohandler != null)
                            {
                                EventSender.SendEvent(videohandler, true);
                            }

                            // A new day allows the video and resets the stored count to 1,
                            // counting this video.
                            count = 1;
                        }
                        dbObject.Set("Counter", count);
                        dbObject.Set("Day", currentvideoday);
                    }
                    else
                    {
                        // A newly created record starts at 1 for today and allows the video.
                        dbObject.Set("Counter", 1);
                        dbObject.Set("Day", currentvideoday);
                        EventSender.SendEvent(videohandler, true);
                    }
                    dbObject.Save(true, delegate ()
                    {
                    }, (PlayerIOError error) => {
                    });

                }, (PlayerIOError error) => {

                });
        }
    }

    void LoadCheckGamePlayRoomID(string id)
    {

    }
}
