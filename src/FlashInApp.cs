using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;

/// <summary>
/// The flash-sale store page (InAppFlashSale in the settings): one FlashInAppBtn per offer, chips
/// offers in one list and hammer/shoe offers in the other; a tapped offer's id comes through
/// inappidaction and starts its purchase.
/// </summary>
public class FlashInApp : ClosablePage<FlashInApp>
{
	[SerializeField] private TextMeshProUGUI titletext;

	[SerializeField] private GameObject chipparent;
	[SerializeField] private GameObject hammerparent;
	[SerializeField] private GameObject chipparentprefab;
	[SerializeField] private GameObject hammerparentprefab;

	/// <summary>
	/// Starts as an empty delegate so it can be invoked before Start adds its handler.
	/// </summary>
	public Action<string> inappidaction = delegate { };

	public List<InAppData> inapps = new List<InAppData>();

	protected override void Start()
	{
		base.Start();
		inappidaction += InAppIdActionOperation;
	}

	protected override void Show(FlashInApp page)
	{
		base.Show(this);
		LoadResources load = Displayer.Instance.GetTargetViewer(typeof(LoadResources)) as LoadResources;
		if (load != null && load.defaultvalues != null && !string.IsNullOrEmpty(load.defaultvalues.flashtitle))
		{
			titletext.SetText(load.defaultvalues.flashtitle);
		}
	}

	public void AddChipObject(InAppData inapdata)
	{
		AddObject(inapdata, chipparentprefab, chipparent);
	}

	public void AddHammerObject(InAppData inapdata)
	{
		AddObject(inapdata, hammerparentprefab, hammerparent);
	}

	/// <summary>
	/// An id already on the page is ignored, so a second parse adds no duplicate button.
	/// </summary>
	private void AddObject(InAppData inapdata, GameObject prefab, GameObject parent)
	{
		if (inapps.Any(x => x.inappid.Equals(inapdata.inappid)))
		{
			return;
		}
		inapps.Add(inapdata);

		var go = Instantiate(prefab);
		go.transform.SetParent(parent.transform);
		go.transform.localScale = Vector3.one;
		var inapbtn = go.GetComponent<FlashInAppBtn>();
		inapbtn.inapdata = inapdata;
		go.SetActive(true);
		inapbtn.SetHammerShoeChips();
	}

	public void InAppIdActionOperation(string id)
	{
		var iapp = inapps.Find(x => x.inappid.Equals(id));
		if (iapp != null)
		{
			TeenPattiPlayerInApp.Purchase(iapp.inappid, iapp.inapptype, iapp);
		}
	}
}
