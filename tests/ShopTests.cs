/*
 * Tests the Shop scene, loaded before each test: tabs, slot buttons, the detail view and the item
 * buttons are clicked, then MotoState's funds, ownership and equipped indexes are checked along
 * with the equip sprites. The top-up screen is detected by the nen backdrop's ZOrder, 8 while open
 * and 0 when shut, and ButtonShowShop.itemIAB tells where it was opened from. Leaving checks the
 * save and the next screen's name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : MenuTest
{
	public ShopTests() => Load("Shop");

	/// <summary>
	/// Find sees only active objects, so this works as an is-shown check.
	/// </summary>
	static bool Active(string name) => GameObject.Find(name) != null;

	static string EquipSprite(string slot) => ((dfSprite)Child(slot, "Equip")).SpriteName;

	static int TopUpZ => Find<dfSprite>("nen").ZOrder;

	[Theory]
	[InlineData("TabCold", true, false, true)]
	[InlineData("TabHot", false, true, true)]
	[InlineData("TabItem", false, false, false)]
	public void TabsShowTheirModels(string tab, bool cold, bool guns, bool set)
	{
		Run("click " + tab);
		EngineDriver.Frames(2);

		Assert.Equal(cold, Active("axe") && Active("bua"));
		Assert.Equal(guns, Active("sung1") && Active("sung4"));
		Assert.Equal(set, Active("set"));
	}

	[Theory]
	[InlineData("Show1", "BigTick", "Wooden Sticks", null, false, false)]
	[InlineData("Show3", "BigHerm", "Thor Lightning Hammer", "4,000", true, false)]
	[InlineData("Show7", "BigGun3", "Shark Blue Gun", "6,000", false, true)]
	public void ShowOpensTheDetailViewAndCloseShutsIt(string show, string big, string name, string gold, bool setlanh, bool setnong)
	{
		// Show1 starts owned, so it shows EquipShow and no buy buttons.
		Run("click " + show);

		Assert.True(Active(big));
		Assert.Equal(name, Find<dfLabel>("Tenvp").Text);
		Assert.Equal(gold == null, Active("EquipShow"));
		Assert.Equal(gold != null, Active("MuavangShow") && Active("MuatienShow"));
		if (gold != null) Assert.Equal(gold, Find<dfLabel>("GiavangShow").Text);
		Assert.Equal((setlanh, setnong), (Active("setlanh"), Active("setnong")));
		// hien is false while the detail view is open and true after Close.
		Assert.False(ShopShowItem.hien);

		Run("click Close");
		Assert.False(Active("View") || Active(big));
		Assert.True(ShopShowItem.hien);
	}

	[Fact]
	public void SlotButtonsBuyAndEquipAWeaponOfTheirKind()
	{
		// cold2 costs 1000 of the starting 2000 gold. Its flag is buyColdWeapon[1], one below the
		// slot number, while state_coldWeapon holds the slot number 2.
		Run("click cold2/Muavang");

		Assert.Equal(1000, MotoState.gold);
		Assert.True(MotoState.buyColdWeapon[1]);
		Assert.Equal(2, MotoState.state_coldWeapon);
		Assert.False(Child("cold2", "Muavang").gameObject.activeSelf);
		// nut-equip marks the equipped slot and nut-equip-white the others; hot1 is equipped from
		// the start.
		Assert.Equal(("nut-equip-white", "nut-equip", "nut-equip"), (EquipSprite("cold1"), EquipSprite("cold2"), EquipSprite("hot1")));

		Run("click cold1/Equip");
		Assert.Equal(1, MotoState.state_coldWeapon);
		Assert.Equal(("nut-equip", "nut-equip-white"), (EquipSprite("cold1"), EquipSprite("cold2")));
	}

	[Fact]
	public void DetailButtonsBuyAndEquipTheShownWeapon()
	{
		MotoState.dola = 100;
		Run("click Show6");
		// Show6 is hot slot 2, bought for 30 of the 100 dollars.
		Run("click MuatienShow");

		Assert.Equal(70, MotoState.dola);
		Assert.True(MotoState.buyHotWeapon[1]);
		Assert.Equal(2, MotoState.state_hotWeapon);
		Assert.Equal("nut-equip", Find<dfSprite>("EquipShow").SpriteName);
		Assert.Equal(("nut-equip-white", "nut-equip"), (EquipSprite("hot1"), EquipSprite("hot2")));

		Run("click Close");
		Run("click Show5");
		Run("click EquipShow");
		Assert.Equal(1, MotoState.state_hotWeapon);
		Assert.Equal(("nut-equip", "nut-equip-white"), (EquipSprite("hot1"), EquipSprite("hot2")));
	}

	/// <summary>
	/// Each row gives exactly the price, so the purchase leaves 0: a shield costs 5 dollars or 200
	/// gold, and nitro or blood 1 dollar or 200 gold.
	/// </summary>
	[Theory]
	[InlineData("BuyShieldDola", 0, 5, 0, 0)]
	[InlineData("BuyShieldGold", 200, 0, 0, 0)]
	[InlineData("BuyNitroDola", 0, 1, 0, 0)]
	[InlineData("BuyNitroGold", 200, 0, 0, 0)]
	[InlineData("BuyBloodDola", 0, 1, 0, 0)]
	[InlineData("BuyBloodGold", 200, 0, 0, 0)]
	public void ItemButtonsSpendTheirPrice(string button, int gold, int dola, int goldLeft, int dolaLeft)
	{
		MotoState.gold = gold;
		MotoState.dola = dola;
		Run("click " + button);

		Assert.Equal((goldLeft, dolaLeft), (MotoState.gold, MotoState.dola));
		if (button.Contains("Shield")) Assert.Equal("x 1", Find<dfLabel>("Soluongkhien").Text);
		else
		{
			string item = button.Contains("Nitro") ? "Item1" : "Item2";
			Assert.True(item == "Item1" ? MotoState.itemNitro : MotoState.itemBlood);
			// A bought item's buy button is disabled or hidden, and its slot shows as equipped.
			Assert.False(Child(item, button).IsEnabled || Child(item, button).gameObject.activeSelf);
			Assert.Equal("nut-equip", EquipSprite(item));
		}
	}

	/// <summary>
	/// Each row is one short of the price, for example 199 gold against 200, or 149 dollars against
	/// hot4's 150; nothing is spent or granted.
	/// </summary>
	[Theory]
	[InlineData("BuyShieldDola", 2000, 4)]
	[InlineData("BuyShieldGold", 199, 30)]
	[InlineData("BuyBloodGold", 199, 30)]
	[InlineData("cold4/Muavang", 6999, 200)]
	[InlineData("hot4/Muatien", 20000, 149)]
	public void ShortFundsOpenTheTopUpScreenInstead(string button, int gold, int dola)
	{
		MotoState.gold = gold;
		MotoState.dola = dola;
		Run("click " + button);

		Assert.Equal((gold, dola, 0), (MotoState.gold, MotoState.dola, MotoState.soluongkhien));
		Assert.False(MotoState.itemBlood || MotoState.buyColdWeapon[3] || MotoState.buyHotWeapon[3]);
		Assert.Equal(8, TopUpZ);
		// itemIAB is 1 here and 2 when the same screen opens with the detail view showing.
		Assert.Equal(1, ButtonShowShop.itemIAB);
	}

	[Fact]
	public void ShortFundsInTheDetailViewCloseItForTheTopUpScreen()
	{
		// Show4 costs more than the starting 2000 gold, so buying it closes the detail view and
		// opens the top-up screen.
		Run("click Show4");
		Run("click MuavangShow");

		Assert.False(Active("View") || Active("BigSword"));
		Assert.False(MotoState.buyColdWeapon[3]);
		Assert.Equal(8, TopUpZ);
	}

	[Fact]
	public void BackClosesTheTopUpScreenOpenedFromTheDetailViewThenLeaves()
	{
		Run("click Show2");
		Run("click BuyShieldDola");
		Assert.Equal(2, ButtonShowShop.itemIAB);

		// The first Escape closes both the top-up screen and the detail view; the second leaves
		// the shop through Loading.
		Run("key Escape");
		Assert.Equal(0, TopUpZ);
		Assert.False(Active("View"));
		Run("key Escape");
		FramesUntil("Loading");
		Assert.Equal("ShowR", MotoState.NameScreen);
	}

	[Fact]
	public void TopUpButtonOpensTheStoreWhosePacksChangeNothingAndBackClosesIt()
	{
		Run("click Bt_naptien");
		Assert.Equal(8, TopUpZ);
		Assert.Equal(1, Find<BackScrip>("Back").state);
		// The four store packs leave gold and dollars unchanged at 2000 and 0.
		foreach (string pack in new[] { "Buy1", "Buy2", "Buy3", "Buy4" }) Run("click " + pack);
		Assert.Equal((2000, 0), (MotoState.gold, MotoState.dola));

		// Escape restores the shop: the backdrop goes down, hien becomes true and itemIAB returns
		// to 0, with no scene change.
		Run("key Escape");
		Assert.Equal(0, TopUpZ);
		Assert.True(ShopShowItem.hien);
		Assert.Equal(0, ButtonShowShop.itemIAB);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("click Bt_go", "Loading", "gameplay")]
	[InlineData("click Bt_back", "ShowR", "ShowR")]
	[InlineData("key Escape", "ShowR", "ShowR")]
	[InlineData("click Bt_achievement", "Achievement", "ShowR")]
	public void LeavingTheShopSavesAndLoadsTheNextScreen(string command, string scene, string nameScreen)
	{
		Run(command);
		FramesUntil(scene);

		Assert.True(Saved("stateColdWeapon"));
		Assert.Equal(nameScreen, MotoState.NameScreen);
		// Only the way to Achievement sets check_achievement_view, to 3, which Achievement's Back
		// maps to Shop.
		Assert.Equal(scene == "Achievement" ? 3 : 0, MotoState.check_achievement_view);
	}
}
