/*
 * Coordinates in-app purchases and bonus rewards between the Android billing plugin and the game
 * server. Purchase(SKU, type, data) stores the SKU, type, data and offer percentage in static
 * fields and asks the server to check. TakePurchaseResponse then either opens the store purchase
 * or, when there is no InAppData, sends a bonus request through VideoBonusSpinOperation. A
 * successful store purchase stores the receipt JSON and signature, sends them for validation and
 * consumes the SKU. SuccessCurrentInApp takes the verdict and sends the reward. LateUpdate keeps
 * resending pending requests, and because the state is static only one purchase is tracked at a
 * time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class TeenPattiPlayerInApp : MonoBehaviour {

	/// <summary>
	/// Assigned in Start; Response calls StartCoroutine through it, so it must be set before any
	/// server response arrives.
	/// </summary>
	public static TeenPattiPlayerInApp instance;
                                                                        
	private static string YOU_BASE_64_KEY_HERE = "YOUR_BASE64_PUBLIC_KEY";

	#region VARIABLE
	[SerializeField]
	private UnityEngine.UI.Button netbutton;
	public List<InAppData> inappdatas = new List<InAppData>();
	public List<string> inappskus = new List<string>();
	/// <summary>
	/// Together with the next two fields, set by Purchase and read by every later step and callback
	/// of the same purchase.
	/// </summary>
	public static string currentType = string.Empty;
	public static string currentsku = string.Empty;
	public static InAppData currentinapdata = null;
	/// <summary>
	/// Offer percentage parsed from InAppData.offer; an empty offer gives 0, and non-numeric text
	/// makes int.Parse throw.
	/// </summary>
	private static int percentage = 0;
	public static int spinchips = 0;
	public static int spinhammer = 0;
	public static int spinshoes = 0;
	public static string loginapp = string.Empty;
	/// <summary>
	/// isserversend and timecheck drive the 3-second resend of bonus requests in LateUpdate.
	/// </summary>
	private static bool isserversend = false;
	private static float timecheck = 0f;
	private static float processingtime = 0f;
	private static bool isfraud = false;
	public static int currentIndex = 0;
	#endregion VARIABLE

	#region SERVER
	private static bool _isInited = false;
	private bool isBuyed = false;
	public static string origjson = string.Empty;
	public static string signature = string.Empty;
	private static bool isPurchased = false;
	private static bool isProcessingInApp = false;
	/// <summary>
	/// Flipped by netbutton; while false, no validation is sent either on purchase or on the
	/// 8-second retry.
	/// </summary>
	private static bool isNetConnectedTest = true;

	private static bool isReceiptVerified = false;
	private static bool isReceiptCallback = false;
	#endregion SERVER
	private void Start( ) {
		instance = this;
		netbutton.onClick.AddListener(NetButtonOperation);
	}

	void NetButtonOperation(){
		isNetConnectedTest = !isNetConnectedTest;
	}

	#region AddInAppData
	public void AddInAppDatas(InAppData iapdata){
		inappdatas.Add(iapdata);
		// Keeps inappskus free of duplicates, while inappdatas keeps every entry added.
		if(!inappskus.Any(x => x.Equals(iapdata.inappid))){
			inappskus.Add(iapdata.inappid);
		}
	}
	#endregion AddInAppData

	#region INITIALIZE_STORE
	public void CallInitStore(){
		init();
	}
	#endregion INITIALIZE_STORE

	/// <summary>
	/// Handlers are added on every call; only OnBillingConnected removes itself once its result
	/// arrives.
	/// </summary>
	public static void init(){
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		AndroidInAppPurchaseManager.Client.Connect();
	}

	#region PURCHASE_ASSET
	public static void Purchase(string SKU,string type,InAppData inapdata){
		currentsku = SKU;
		currentType = type;
		currentinapdata = inapdata;
		if(inapdata!=null){
			// For example, an offer of "20" sets percentage to 20, which SendSuccessDetail adds as
			// a bonus.
			percentage = !string.IsNullOrEmpty(inapdata.offer) ? int.Parse(inapdata.offer):0;
		}
		TeenPattiServer.instance.SendCheckInApp();
	}

	public static void TakePurchaseResponse(){
		MenuPage pageroot = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("MenuPage")) as MenuPage;
		pageroot.isaltercon = false;
		// With InAppData this is a store purchase; without it, the SKU names a bonus sent to the
		// server.
		if(currentinapdata != null){
			Purchase(currentsku);
		}
		else{
			// Arms the LateUpdate timer so the bonus request is repeated every 3 seconds until
			// Response or ResponseInApp calls ResetData.
			isserversend = true;
			timecheck = 0f;
			VideoBonusSpinOperation();
		}
	}

	public static void ResponseInApp(string chipsamount,int hammer,int shoes){
		Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
		Singleton<Displayer>.Instance.Display(Type.GetType("PopupPanelPage"));
		PopupPanelPage popuppane = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("PopupPanelPage")) as PopupPanelPage;
		string amount = string.Empty;
		// Builds the message from nonzero rewards only: chips "5000", hammer 2, shoes 0 gives "
		// Chips 5000, Hammer 2," and TrimEnd then drops the trailing comma.
		if(decimal.Parse(chipsamount) > 0){
			amount+= " Chips "+chipsamount+",";
		}
		if(hammer > 0){
			amount+=" Hammer "+hammer+",";
		}
		if(shoes > 0){
			amount+=" Shoes "+shoes+",";
		}
		amount = amount.TrimEnd(',');
		loginapp = amount;
		popuppane.PassMessageWithTitle(" Successfully InApp ",amount);
		ResetData();
	}

	public IEnumerator LogInApp2(){
		yield return new WaitForSeconds(1);
		TeenPattiServer.instance.CreateTableRecord("InAppp "+loginapp+" ... "+Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value);

	}

	/// <summary>
	/// Waits one second, then records the stored message and the current chip pouch value on the
	/// server.
	/// </summary>
	public IEnumerator LogInApp(){
		yield return new WaitForSeconds(1);
		TeenPattiServer.instance.CreateTableRecord("InAppp "+loginapp+" ... "+Singleton<PlayerProfile>.Instance.playerdb.chippouch.GetPouch.Value);
	}

	/// <summary>
	/// Each listed case hides the processing page; any other string leaves it shown, but the resend
	/// timer is reset either way.
	/// </summary>
	public static void Response(string datab){
		loginapp = string.Empty;
		loginapp = datab;
		instance.StartCoroutine(instance.LogInApp());
		if (datab != null) {
			switch (datab) {
			case "GlobalOfferAdded":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "VideoAds":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "VideoAdsstr":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "HourBonus":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "FortuneWheel":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "HundredBonus":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "Membership":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			case "MemberShipBalanceAdded":
				Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
				break;
			}
		}
		ResetData();
	}

	private static void ResetData(){
		isserversend = false;
		timecheck = 0f;
	}

	/// <summary>
	/// Only bonus flows without InAppData are resent; store purchases are retried through
	/// isProcessingInApp instead.
	/// </summary>
	private static void ResendDataToServer(){
		if(currentinapdata == null){
			VideoBonusSpinOperation();
		}
	}
	#endregion PURCHASE_ASSET

	#region UPDATE_OPERATION
	void LateUpdate() {
		if (isProcessingInApp) {
			Singleton<Displayer>.Instance.Display(Type.GetType("ChipsProcessPage"));
			processingtime+= Time.deltaTime;
			// Every 8 seconds of waiting, validation is sent again and the counter restarts from
			// 0.
			if (processingtime > 8f) {
				processingtime = 0;
				if (isNetConnectedTest) {
					// The SKU android.test.purchased goes through SendFakeInApp instead of receipt
					// validation.
					if (!TeenPattiPlayerInApp.currentsku.Equals ("android.test.purchased")) {
						TeenPattiServer.instance.SendInAppValidation (origjson, TeenPattiPlayerInApp.signature);
					}
					if (TeenPattiPlayerInApp.currentsku.Equals ("android.test.purchased")) {
						TeenPattiServer.instance.SendFakeInApp ();
					}
				}
			}
		}
		if (isserversend) {
			timecheck+=Time.deltaTime;
			if(timecheck > 3f){
				timecheck = 0f;
				ResendDataToServer();
			}
		}
	}

	/// <summary>
	/// An SKU with no case here still shows the processing page but sends nothing.
	/// </summary>
	public static void VideoBonusSpinOperation(){
		Singleton<Displayer>.Instance.Display(Type.GetType("ChipsProcessPage"));
		switch (TeenPattiPlayerInApp.currentsku) {
		case "VideoAdsstr":
			TeenPattiServer.instance.SendVideoAdd();
			break;
		case "HourBonus":
			TeenPattiServer.instance.SendHourBonusSet();
			break;
		case "SpinWheel":
			TeenPattiServer.instance.SendFortuneWheelData(spinchips,spinhammer,spinshoes);
			break;
		case "HundredBonus":
			TeenPattiServer.instance.SendHundredBonus();
			break;
		}
	}

	#endregion UPDATE_OPERATION

	public static void SendSuccessDetail(){
		Singleton<Displayer>.Instance.Display(Type.GetType("ChipsProcessPage"));
		// Rewards get the offer bonus rounded to a whole number: roundchipsamount 10000 at 20
		// percent adds 2000, so "12000" is sent. Hammer and shoes get a bonus only when their base
		// amount is above 0.
		if(!currentType.Equals("Membership") && !currentType.Equals("MembershipOffer")){
			double perchips = 0;
			if(percentage>0){
				perchips = System.Math.Round(currentinapdata.roundchipsamount * percentage / 100d);
			}
			double perhammer = 0;
			if(percentage>0 && currentinapdata.roundhammeramount>0){
				perhammer = System.Math.Round(currentinapdata.roundhammeramount * percentage / 100d);
			}
			double pershoes = 0;
			if(percentage>0 && currentinapdata.roundshoesamount>0){
				pershoes = System.Math.Round(currentinapdata.roundshoesamount * percentage / 100d);
			}
			TeenPattiServer.instance.SendInApp((currentinapdata.roundchipsamount+perchips).ToString(),int.Parse((currentinapdata.roundhammeramount+perhammer).ToString()),int.Parse((currentinapdata.roundshoesamount+pershoes).ToString()));
		}
		// Membership types skip the reward calculation and send their own request, with
		// MembershipOffer passing currentIndex.
		if(currentType.Equals("Membership")){
			TeenPattiServer.instance.SendMemberShipTable();
		}
		if(currentType.Equals("MembershipOffer")){
			TeenPattiServer.instance.SendCutOfferAmount(currentIndex);
		}
	}

	#region BASE_PURCHASE_FUNCTION
	public static void Purchase(string SKU){
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}

	public static void consume(string SKU){
		AndroidInAppPurchaseManager.Client.Consume (SKU);
	}

	public static bool isInited{
		get{
			return _isInited;
		}
	}
	#endregion BASE_PURCHASE_FUNCTION

	#region PURCHASE_FINISH
	/// <summary>
	/// Clears the receipt flags and sets isProcessingInApp so LateUpdate keeps retrying validation.
	/// The SKU is consumed right away, before the server verdict arrives.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate Purchase) {
		isReceiptVerified = false;
		isPurchased = false;
		isProcessingInApp = true;
		isReceiptCallback = false;
		if (isNetConnectedTest) {
			if (!currentsku.Equals ("android.test.purchased")) {
				TeenPattiServer.instance.SendInAppValidation (origjson, signature);
			} else {
				TeenPattiServer.instance.SendFakeInApp ();
			}
		}
		Singleton<Displayer>.Instance.GetTargetViewer (Type.GetType ("ChipsProcessPage"));
		consume (currentsku);
	}

	private static void  OnProcessingConsumeProduct(GooglePurchaseTemplate Purchase) {
	}
	#endregion PURCHASE_FINISH

	#region EVENTS
	/// <summary>
	/// The receipt fields are stored before processing because validation and the LateUpdate retry
	/// both read them.
	/// </summary>
	private static void OnProductPurchased(BillingResult result) {
		if (result.IsSuccess) {
			origjson = result.Purchase.OriginalJson;
			signature = result.Purchase.Signature;

			OnProcessingPurchasedProduct(result.Purchase);

		}
		else{
			// On failure, the popup page is shown and InAppPage's successinapp event is sent with
			// the SKU and false.
			Singleton<Displayer>.Instance.Display(Type.GetType("PopupPanelPage"));
			InAppPage inpage = Singleton<Displayer>.Instance.GetTargetViewer(Type.GetType("InAppPage")) as InAppPage;
			EventSender.SendEvent<string, bool>(inpage.successinapp, currentsku, false);
		}
	}

	private static void OnProductConsumed(BillingResult result) {
		if (result.IsSuccess) {
			OnProcessingConsumeProduct(result.Purchase);
		}
	}

	private static void OnBillingConnected(BillingResult result) {
		// Unsubscribes first, so the handler runs only once per subscription.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if (result.IsSuccess) {
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
		}
	}
	#endregion EVENTS

	#region RUN_OUT_IN_APP
	public void RunOutBuy(string inappid){
		Purchase(inappid);
	}
	/// <summary>
	/// Receives the validation verdict and stops the retry loop. A true verdict sends the reward
	/// once; isBuyed blocks repeats for 3 seconds until ResetBuyAfter clears it. A false verdict
	/// reports a fraud case instead.
	/// </summary>
	public void SuccessCurrentInApp(bool istrue){
		isReceiptVerified = istrue;
		isProcessingInApp = false;
		Singleton<Displayer>.Instance.Hide(Type.GetType("ChipsProcessPage"));
		isReceiptCallback = true;//Let it true at all time
		processingtime = 0f;
		if (isReceiptVerified) {
			if(!isBuyed){
				isBuyed = true;
				Invoke("ResetBuyAfter",3f);
				SendSuccessDetail ();//Send Server
			}
		}
		else{
			TeenPattiServer.instance.SendFraudCase ();
		}
	}
	void ResetBuyAfter(){
		isBuyed = false;
	}
	/// <summary>
	/// isInited becomes true only after product details load successfully.
	/// </summary>
	private static void OnRetrieveProductsFinised(BillingResult result) {

		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if (result.IsSuccess) {
			_isInited = true;
			foreach(GoogleProductTemplate a in AndroidInAppPurchaseManager.Client.Inventory.Products){
			}
		}
	}
	#endregion RUN_OUT_IN_APP

	/// <summary>
	/// ContextMenu lets this bonus flow run from the component's Inspector menu in the editor.
	/// </summary>
	[ContextMenu("VideoAdsAdd")]
	public void SendVideoAds(){
		Purchase("VideoAds","VideoAds",null);
	}
}
