/*
 * Serializable asset listing private-table settings, each stored as three strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrivateTableDatas : ScriptableObject 
{
	public List<TableData> privatetablerecords;
}
[System.Serializable]
public class TableData
{
	public string minbootamount;
	public string potlimit;
	public string maxbet;
}
