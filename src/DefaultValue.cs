using System;
using System.Collections.Generic;

/// <summary>
/// The game settings from the store/settings text (InApp.txt), filled once by
/// LoadResources.ParseDefaultValues: starting chips and items, bonuses, table stakes, fortune-wheel
/// prizes, festival and reward days, maintenance and version, and the store products. Amounts the
/// file gives as text stay strings; numbers are ints; 0/1 flags are bools.
/// </summary>
[Serializable]
public class DefaultValue
{
	// Store products.
	public List<InAppData> inapps = new List<InAppData>();
	public List<InAppData> globaloffers = new List<InAppData>();
	public List<InAppData> flashinapps = new List<InAppData>();
	public InAppData membershipdata;

	// Starting chips and items.
	public string chips;
	public string guestchips;
	public string fbchips1;
	public string fbchips2;
	public string fbchips3;
	public string fbloginchips;
	public string xpcchips;
	public int hammerlimit;
	public int perhammer;
	public int shoes;
	public int pershoes;

	// Bonuses.
	public string videobonus;
	public string hundredbonus;
	public string hundredbonuschips;
	public int bonusgap;
	public int dailybonus;
	public int threebonuschips;
	public int threebonushammer;
	public int onecrhammer;
	public int fivecrhammer;
	public int tenlakhhammer;
	public int twentyfivelakhhammer;
	public int onecrshoes;
	public int fivecrshoes;
	public int twentyfivelakhshoes;
	public int membershipbonuspoup;
	public bool nolimitvideo;

	// Fortune wheel prizes.
	public int fortunewheelhammer;
	public int fortunewheelchips;
	public int fortunewheelshoes;
	public int fortunewheeldoublechips;
	public int shoechips_shoe;
	public int shoechips_chips;
	public int hammechips_hammer;
	public int hammerchips_chips;
	public int hammershoes_hammer;
	public int hammershoes_shoes;
	public int hammershoeschips_hammer;
	public int hammershoeschips_shoes;
	public int hammershoeschips_chips;

	// Tables.
	public string pn200;
	public string pn500;
	public string nl200;
	public string nl500;
	public string nonviplimit;
	public bool isVariation;

	// Offers shown in the menu.
	public int globalbuttonvalue;
	public bool isFlash;
	public string flashtitle;

	// Reward and festival days.
	public int currentRemoveDays;
	public bool isRewardAvailable;
	public int rewardday;
	public int rewardmonth;
	public int rewardyear;
	public string rewardamount;
	public bool isFestivalAvailable;
	public int festday;
	public int festmonth;
	public int festyear;
	public string festivalamount;

	// Entry: maintenance (1 = closed unless testing), the accepted version, and the result.
	public int maintenance;
	public bool isTesting;
	public string versioncode;
	public bool isGameEntry;
}
