/*
 * Drives the shop (MainMenuState 4) by button index and checks key counts both in memory and in
 * the saved file. The private ShopState of MainMenu is read by reflection to follow its dialogs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Slot buttons start at index 1 and item buttons at 7, so item i is FIRST_ITEM + i. Charge is
	/// 17. YES and PLAY share index 0 in their own screens.
	/// </summary>
	const int PLAY = 0, FIRST_SLOT = 1, FIRST_ITEM = 7, CHARGE = 17, YES = 0;

	static int ShopState { get { return (int)typeof(MainMenu).GetField("ShopState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Menu.menu); } }

	/// <summary>
	/// Keys are set after mode select is reached and before the shop opens.
	/// </summary>
	static void ToShop(int keys)
	{
		Menu.ToModeSelect();
		GameValueModify.MyCostData.nHaveKey = keys;
		Menu.TapButton(2);
		Menu.TapButton(1);
		Assert.Equal(4, GameValueModify.MainMenuState);
	}

	/// <summary>
	/// A new SaveDataXml reads the file, so the result shows what was saved.
	/// </summary>
	static int SavedKeys()
	{
		SaveDataXml save = new SaveDataXml();
		Assert.Equal(0, save.Load_SaveDataXml());
		return save.myData.saveData.nHaveKey;
	}

	[Fact]
	public void FirstTapMovesTheCursorAndTheSecondBuysIntoTheFirstFreeSlot()
	{
		ToShop(1000);
		// The first tap only moves the cursor. The second buys SPIKE into slot 0, and 1000 - 850
		// shows a price of 150.
		Menu.TapButton(FIRST_ITEM + 1);
		Assert.Equal(1000, GameValueModify.MyCostData.nHaveKey);
		Menu.TapButton(FIRST_ITEM + 1);
		Assert.Equal(new[] { (int)ITEM_KIND.SPIKE, 0, 0, -1, -1, -1 }, GameValueModify.MyCostData.ItemSlot);
		Assert.Equal(850, GameValueModify.MyCostData.nHaveKey);
		Assert.Equal(850, SavedKeys());
	}

	[Fact]
	public void TooFewKeysOpensTheShortageDialogWhichLeadsToTheChargeMenu()
	{
		ToShop(99);
		// With 99 keys, item 0 opens ShopState 1. Button 0 there leads to ShopState 2.
		Menu.TapButton(FIRST_ITEM);
		Assert.Equal(1, ShopState);
		Assert.Contains(Engine.labels, l => l.Value == "Not enough keys.");
		Assert.Equal(99, GameValueModify.MyCostData.nHaveKey);
		Menu.TapButton(0);
		Assert.Equal(2, ShopState);
	}

	[Fact]
	public void SlotOpenOpensTheFirstLockedSlot()
	{
		ToShop(1000);
		// The drag scrolls the item strip so that FIRST_ITEM + 8 is drawn. Buying it turns slot 3
		// from -1 to 0 and spends all 1000 keys.
		Engine.Drag(500, 100, 100, 100);
		Menu.Settle();
		Menu.TapButton(FIRST_ITEM + 8);
		Menu.TapButton(FIRST_ITEM + 8);
		Assert.Equal(new[] { 0, 0, 0, 0, -1, -1 }, GameValueModify.MyCostData.ItemSlot);
		Assert.Equal(0, GameValueModify.MyCostData.nHaveKey);
	}

	[Fact]
	public void RefundEmptiesTheSlotAndGivesThePriceBack()
	{
		ToShop(0);
		GameValueModify.MyCostData.ItemSlot[1] = (int)ITEM_KIND.BOOSTER;
		// Settle redraws so the slot button shows the booster. The refund turns 0 keys into 300.
		Menu.Settle();
		Menu.TapButton(FIRST_SLOT + 1);
		Assert.Equal(0, GameValueModify.MyCostData.ItemSlot[1]);
		Assert.Equal(300, GameValueModify.MyCostData.nHaveKey);
		Assert.Equal(300, SavedKeys());
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndTheShopGoesBackToTheChargeMenu()
	{
		ToShop(5);
		Menu.TapButton(CHARGE);
		// Pack 1 opens the confirmation, ShopState 3. YES without approval returns to 2 with keys
		// unchanged.
		Menu.TapButton(1);
		Assert.Equal(3, ShopState);
		Menu.TapButton(YES);
		Assert.Equal(2, ShopState);
		Assert.Equal(5, GameValueModify.MyCostData.nHaveKey);
	}

	[Fact]
	public void APurchaseThatTheTestLetsPayAddsThePacksKeysAndSavesThem()
	{
		ToShop(5);
		Menu.TapButton(CHARGE);
		Menu.TapButton(3);
		// Approval comes before YES. Pack 3 adds 7000 keys, so 5 becomes 7005.
		StoreBilling.ApproveNextPurchaseForTest();
		Menu.TapButton(YES);
		Assert.Equal(0, ShopState);
		Assert.Equal(7005, GameValueModify.MyCostData.nHaveKey);
		Assert.Equal(7005, SavedKeys());
	}

	[Fact]
	public void BackFromTheStageShopReturnsToStageSelect()
	{
		ToShop(0);
		// Button 16 in a shop opened from stage select returns to state 3.
		Menu.TapButton(16);
		Assert.Equal(3, GameValueModify.MainMenuState);
	}

	[Theory]
	[InlineData(false, "Theme0", 1)]
	[InlineData(true, "Theme1", 13)]
	public void PlayLoadsTheThemesSceneWithTheMode(bool infinity, string level, int mode)
	{
		Menu.ToModeSelect();
		// Infinity unlocks Thema2 stage 13, drags to the second theme and uses button 3. The stage
		// path uses buttons 2 and 1 and plays mode 1.
		if (infinity)
		{
			GameValueModify.Thema2_StageData[12].bUnLock = true;
			Engine.Drag(400, 560, 250, 560);
			Menu.Settle();
			Menu.TapButton(3);
		}
		else
		{
			Menu.TapButton(2);
			Menu.TapButton(1);
		}
		Menu.TapButton(PLAY);
		Assert.Equal(level, Engine.levelRequest);
		Assert.Equal(mode, GameValueModify.GameModeState);
		Assert.Null(GameObject.Find("Sound_Manager"));
	}
}
