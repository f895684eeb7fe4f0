/*
 * Buys one of three coin packs through GoogleIAB and credits upgrade points once the purchase is
 * consumed. Each purchase method starts the purchase, records the pack in purchasedItem and
 * subscribes to the purchase events. On success the handler swaps to the consume events and
 * consumes the same product; a successful consume adds the matching count to UpgradesPurchased,
 * saves and reloads. Failure handlers only unsubscribe and log.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PurchaseScript : MonoBehaviour {

	[HideInInspector]
	public string purchasedItem;
	
	public PurchaseScript (){
		purchasedItem = string.Empty;
	}
	
	public virtual void Start (){}
	
	public virtual void Update (){}
	
	public virtual void purchase2coins (){
		GoogleIAB.purchaseProduct("com.ralnovan.marsrover.2coins");
		purchasedItem = "2 Coins";
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}
	
	public virtual void purchase5coins (){
		GoogleIAB.purchaseProduct("com.ralnovan.marsrover.5coins");
		purchasedItem = "5 Coins";
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}
	
	public virtual void purchase10coins (){
		GoogleIAB.purchaseProduct("com.ralnovan.marsrover.10coins");
		purchasedItem = "10 Coins";
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}
	
	 
	
	//Purchase Callback
	public virtual void purchaseSucceededEvent ( GooglePurchase purchase   ){
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		// Consume handlers are attached only after purchase success, so credit is granted only
		// once the consume step reports back.
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		Debug.Log("purchaseSucceededEvent: " + purchase);
		
		if(purchasedItem == "2 Coins")
			GoogleIAB.consumeProduct("com.ralnovan.marsrover.2coins");
		
		if(purchasedItem == "5 Coins")
			GoogleIAB.consumeProduct("com.ralnovan.marsrover.5coins");
		
		if(purchasedItem == "10 Coins")
			GoogleIAB.consumeProduct("com.ralnovan.marsrover.10coins");
		
	}
	
	//Purchase CallBack
	public virtual void purchaseFailedEvent ( string error   ){
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		Debug.Log("purchaseFailedEvent: " + error);
	}
	
	public virtual void consumePurchaseSucceededEvent ( GooglePurchase purchase   ){
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		
		if(purchasedItem == "2 Coins")
		{
			FlurryManagerOSS.buyTwoUpgradePoints();
			// Saving before loading writes the raised count, then refreshes the in-memory data
			// from what was saved.
			GlobalFunctions.GameControl.UpgradesPurchased += 2;
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
		}
		
		if(purchasedItem == "5 Coins")
		{
			FlurryManagerOSS.buyFiveUpgradePoints();
			GlobalFunctions.GameControl.UpgradesPurchased += 5;
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
		}
		
		if(purchasedItem == "10 Coins")
		{
			FlurryManagerOSS.buyTenUpgradePoints();
			GlobalFunctions.GameControl.UpgradesPurchased += 10;
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
		}
		
	}
	
	public virtual void consumePurchaseFailedEvent ( string error   ){
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
	
}
