/*
 * Sends gameplay and purchase analytics, mostly to Fabric Answers and once to Unity Analytics.
 * Most methods build a fresh attribute dictionary and log one custom event. The gift box, prize
 * wheel and ad methods also keep running values in public fields, which nothing here saves, so
 * they last only as long as this component. Purchase and cart methods send a fixed product ID,
 * price and currency; purchase events also carry a success flag.
 */
using UnityEngine;

public class StatManager : MonoBehaviour
{
    public gameScript gs;

    public DinoPanelController _DinoPanelC;
    public MinigamesManager _MiniGamesM;
    public AppodealScript appodealS;

    public int GiftBoxShownNum;
    public int GiftBoxAcceptedNum;
    public int GiftBoxMultiplierNum;
    public float GiftBoxExtraTapsNum;

    public float advCounter;

    public int wheelSpinned;
    public string wheelPrize;

    //New Dino Created Manuel
    public void SendDinoData()
    {
        // Reads the new dino ID from gameScript and both name fields from DinoPanelController at
        // call time, so call it only after those are set.
        string eventName = "Dino Data";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("DinoID", gs.newDinoID);
            eventAttr.Add("Default Name",_DinoPanelC.DinoNameDeftmp);
            eventAttr.Add("Name",_DinoPanelC.DinoNametmp);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    //PurchaseSucceeded
    public void SendPurchaseSuccess()
    {
        string pID = "com.pelrevel.jurassicpet.noads";
        // Logs price 1 USD with success true; SendPurchaseFailed sends the same record with false.
        Fabric.Answers.Answers.LogPurchase(1, "USD", true, "noAds", "non-consumable", pID);
    }

    //PurchaseFailed
    public void SendPurchaseFailed()
    {
        string pID = "com.pelrevel.jurassicpet.noads";
        Fabric.Answers.Answers.LogPurchase(1, "USD", false, "noAds", "non-consumable", pID);
    }

    //AddCart
    public void AddToCartStatNoAds()
    {
        string pID = "com.pelrevel.jurassicpet.noads";
        // Cart events pass null as the item type.
        Fabric.Answers.Answers.LogAddToCart(1, "USD", "noAds", null, pID);
    }

    //AddCart
    public void AddToCartStatStarter()
    {
        string pID = "com.pelrevel.jurassicpet.starterpack";
        Fabric.Answers.Answers.LogAddToCart(1, "USD", "starterPackage", null, pID);
    }

    //Starter Package Purchase
    public void SendStarterPackPurchase()
    {
        string pID = "com.pelrevel.jurassicpet.starterpack";
        // The starter pack is logged at price 2 and as a consumable.
        Fabric.Answers.Answers.LogPurchase(2, "USD", true, "starterPackage", "consumable", pID);
    }

    //Starter Package Purchase
    public void SendStarterPackPurchaseFailed()
    {
        string pID = "com.pelrevel.jurassicpet.starterpack";
        Fabric.Answers.Answers.LogPurchase(2, "USD", false, "starterPackage", "consumable", pID);
    }

	//---Dshow
	public void DhownData(){
		// The only event sent through Unity Analytics; it carries no attributes.
		UnityEngine.Analytics.Analytics.CustomEvent("D - shown");
	}

    //Prize Wheel
    public void PrizeWheelPrize()
    {
    }

    //Gift Box Save Methods
    public void GiftBoxShown()
    {
        GiftBoxShownNum++;

        string eventName = "GiftBoxShown";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            // Sends the running count, so the first call reports 1.
            eventAttr.Add("Showed", GiftBoxShownNum);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    public void GiftBoxAccepted()
    {
        GiftBoxAcceptedNum++;

        string eventName = "GiftBoxAccepted";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("Accept", "accepted!");
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    public void GiftBoxMultiplier(int multiplier)
    {
        // Stores the raw value but logs it plus one; for example, a multiplier of 2 is reported as
        // 3.
        GiftBoxMultiplierNum = multiplier;

        string eventName = "GiftBoxMultiplier";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("Multiplier", GiftBoxMultiplierNum + 1);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    public void GiftBoxExtraTaps(float extraTaps)
    {
        GiftBoxExtraTapsNum = extraTaps;

        string eventName = "GiftBoxExtraTaps";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("ExtraTaps", GiftBoxExtraTapsNum);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    //Prize Wheel Save Methods
    public void PrizeWheel(string prize,bool spinned = false)
    {
        wheelPrize = prize;

        // With spinned false (the default) the spin count rises; true records the prize without
        // counting a spin. After two default calls and one with true, Spinned is 2.
        if (!spinned)
        {
            wheelSpinned++;
        }

        string eventName = "PrizeWheel";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("Spinned", wheelSpinned);
            eventAttr.Add("WheelBooster", wheelPrize);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }

    //AdvCount
    public void GemPanelAdvStat() {

        // A float counter, logged under the key "Adv Count:" with the colon included.
        advCounter++;

        string eventName = "GemPanelAdv";

        System.Collections.Generic.Dictionary<string, object> eventAttr = new System.Collections.Generic.Dictionary<string, object>();
        {
            eventAttr.Add("Adv Count:", advCounter);
        }
        Fabric.Answers.Answers.LogCustom(eventName, eventAttr);
    }
}
