/*
 * Loads player records and private-table settings from XML at startup, and writes player chip
 * counts back. Start reads PlayerData through ParseXML, which uses a copy in persistentDataPath if
 * one exists and otherwise copies the bundled Resources asset there. PrivateTable is read from
 * Resources every time. Each element's attributes become entries in the two public lists.
 * SavePlayerDetail later writes chipsCount values into the same loaded document and saves it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Linq;
using System.IO;
using System.Linq;

/// <summary>
/// One player's record, filled from the id, name, status and chips attributes of a player element.
/// </summary>
public class playerDetail
{
    public int plyr_id { get; set; }
    public string plyr_name { get; set; }
    public string status { get; set; }
    public long chipsCount { get; set; }

    public playerDetail(int plyrid, string name , string plyr_status , long chips)
    {
        plyr_id = plyrid;
        plyr_name = name;
        status = plyr_status;
        chipsCount = chips;
    }

}

/// <summary>
/// Table settings from a Table element. MaxLimit is filled from the MaxBet attribute.
/// </summary>
public class PrivateDetail
{
    public int table_id { get; set; }
    public int BootAmount { get; set; }
    public int PotLimit { get; set; }
    public int MaxLimit { get; set; }

    public PrivateDetail(int _table_id, int _BootAmount, int _PotLimit, int _MaxLimit)
    {
        table_id = _table_id;
        BootAmount = _BootAmount;
        PotLimit = _PotLimit;
        MaxLimit = _MaxLimit;
    }

}

public class XMLParser : MonoBehaviour {


    string path_xml = string.Empty;
    private XDocument xdoc_Privatedata;
    private XDocument xdoc_playerdata;

    /// <summary>
    /// Set in Awake, so it refers to the most recently woken XMLParser.
    /// </summary>
    public static XMLParser instance;
	void Awake () {
        instance = this;
        xdoc_playerdata = new XDocument();
        xdoc_Privatedata = new XDocument(); 
    }

    /// <summary>
    /// Both lists are replaced with new ones in Start, so they hold entries only after Start has
    /// run.
    /// </summary>
    public List<PrivateDetail> lstClsPrvtTable;
    public List<playerDetail> lstClsPlayer;
	// Use this for initialization
	void Start () {

        lstClsPrvtTable = new List<PrivateDetail>();
        lstClsPlayer = new List<playerDetail>();

        xdoc_playerdata = ParseXML(xdoc_playerdata, "PlayerData");
        var players_detail = from x in xdoc_playerdata.Descendants("players") select x;

        foreach (var item in players_detail.Descendants("player"))
        {
            // If an attribute is missing or id or chips is not numeric, this throws. Start then
            // stops before later players, the private tables and the music.
            playerDetail _player = new playerDetail(
                int.Parse(item.Attribute("id").Value),
                item.Attribute("name").Value,
                item.Attribute("status").Value,
                long.Parse(item.Attribute("chips").Value));

            lstClsPlayer.Add(_player);
        }

        // Calling ToString on the loaded TextAsset gives its text. This document is never saved,
        // so edits to table data come only from the bundled asset.
        xdoc_Privatedata = XDocument.Parse(Resources.Load("XMLFiles/PrivateTable").ToString());
        var _table = from x in xdoc_Privatedata.Descendants("Tables") select x;

        foreach (var item in _table.Descendants("Table"))
        {
            PrivateDetail _clsP = new PrivateDetail(
                int.Parse(item.Attribute("id").Value),
                int.Parse(item.Attribute("BootAmount").Value),
                int.Parse(item.Attribute("PotLimit").Value),
                int.Parse(item.Attribute("MaxBet").Value));

            lstClsPrvtTable.Add(_clsP);
        }
        // Starts the music two seconds later, called by name. It needs an AudioSource on the same
        // GameObject.
        Invoke("startBGmusic",2f);
    }
    public void startBGmusic()
    {
        GetComponent<AudioSource>().Play();
    }
    public void stopBGmusic()
    {
        GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// The value passed in is ignored and replaced. For example, "PlayerData" resolves to
    /// persistentDataPath + "/PlayerData", with no extension. The first run saves the bundled copy
    /// there, so later runs load the chip counts saved earlier.
    /// </summary>
    private XDocument ParseXML(XDocument xdoc_data, string xml_name)
    {
        path_xml = Application.persistentDataPath + "/"+ xml_name;
        if (File.Exists(path_xml))
        {
            xdoc_data = XDocument.Load(path_xml);
        }
        else
        {
            xdoc_data = XDocument.Parse(Resources.Load("XMLFiles/" + xml_name).ToString());
            xdoc_data.Save(path_xml);
        }
        return xdoc_data;
    }

    /// <summary>
    /// Only chip counts are written back. Every entry in lstClsPlayer needs a matching player
    /// element, because FirstOrDefault returns null when none exists.
    /// </summary>
    public void SavePlayerDetail()
    {
        // This is the same path ParseXML builds, so the next launch loads this file.
        string _path_xml = Application.persistentDataPath + "/PlayerData";
        foreach (var item in lstClsPlayer)
        {
            // Matching compares strings: plyr_id 7 matches id="7" but not id="07".
            var updated = xdoc_playerdata.Descendants("players").Descendants("player").Where(x => x.Attribute("id").Value == item.plyr_id.ToString()).FirstOrDefault();

            updated.Attribute("chips").Value = item.chipsCount.ToString();
        }
        xdoc_playerdata.Save(_path_xml);
    }

}
