using UnityEngine;

// The platform bridge: system language, the store's key packs and the game-centre service.
public class Define {
	public const string PURCHASE_RECEIVER = "Main Camera";		// the object holding MainMenu
	public static readonly string[] KEY_PRODUCT_ID = { "key_1000", "key_2200", "key_7000", "key_20000" };
	
	public static bool bPurchaseComplete;
	public static bool chargeState_Back;
	
	public static int Get_CurrLanguage(){
		return Application.systemLanguage == SystemLanguage.Korean ? 1 : 0;
	}
	
	public static void InitIAP(){
		StoreBilling.Init(KEY_PRODUCT_ID);
	}
	
	// The store answers through MainMenu's PurchaseComplete_Func / PurchaseOnError.
	public static void paymentInit(){
		StoreBilling.SetListener(PURCHASE_RECEIVER, "PurchaseComplete_Func", "PurchaseOnError");
	}
	
	public static void Key_Purchase(int nPack){
		bPurchaseComplete = false;
		chargeState_Back = false;
		StoreBilling.Purchase(KEY_PRODUCT_ID[nPack]);
	}
	
	// 0 while waiting, 1 once the purchase completed (then cleared), -1 after the store refused it.
	public static int Get_ChargeResult(){
		if(bPurchaseComplete){
			bPurchaseComplete = false;
			return 1;
		}
		return StoreBilling.lastResult == StoreBilling.REFUSED ? -1 : 0;
	}
	
	public static void connectGameCenter(){
		GameCenterService.SignIn();
	}
	
	public static void resetAchievements(){
		GameCenterService.ResetAchievements();
	}
}
