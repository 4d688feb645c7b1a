// Stand-ins for the outside services the game calls and that are not rebuilt here: the ads manager, the
// share call and the store's billing. Each one prints what it was asked; billing answers every purchase unpaid.
using System;
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();
	public void ShowAd(GameState state) { Debug.Log("[ads] ad asked for " + state); }
	public void ShowMoreGamesNew() { Debug.Log("[ads] more games asked for"); }
}

public static class IntegerMoreGames
{
	public static void Share() { Debug.Log("[share] share asked for"); }
}

public class IntegerInApps
{
	public static readonly IntegerInApps Instance = new IntegerInApps();
	/// <summary>In the Store's order: no ads, all vehicles, all levels and vehicles.</summary>
	public string[] allSkus = { "noads", "allvehicles", "alllevelsandvehicles" };
}

public static class GoogleIAB
{
	public static event Action<string> purchaseFailedEvent;

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[billing] purchase asked for " + sku + ": not paid");
		if (purchaseFailedEvent != null) purchaseFailedEvent("not paid: " + sku);
	}

	public static void queryInventory(string[] skus) { Debug.Log("[billing] inventory asked for " + skus.Length + " products"); }
}
