// The menu-side scene setups: Menu, Loading, ShowR, Shop, Achievement and GuiShop, as
// shared/SCENES.md lists them. GUI buttons sit in the 480 x 800 layout (rects y from the top,
// GUITexture insets y from the bottom), so `tap X Y` hits them.
using UnityEngine;

public static partial class Scenes
{
	static partial void RegisterMenuScenes()
	{
		EngineDriver.Register("Menu", MenuSetups.Menu);
		EngineDriver.Register("Loading", MenuSetups.Loading);
		EngineDriver.Register("ShowR", MenuSetups.ShowR);
		EngineDriver.Register("Shop", MenuSetups.Shop);
		EngineDriver.Register("Achievement", MenuSetups.Achievement);
		EngineDriver.Register("GuiShop", MenuSetups.GuiShop);
	}

	/// <summary>The menu scenes and their helpers, kept apart from the gameplay setup's names.</summary>
	static class MenuSetups
	{
		static GameObject Button(string name, GameObject parent) => Control<dfButton>(name, parent).gameObject;

		/// <summary>A tween that slides the control from off-screen onto the screen in half a second.</summary>
		static void Slide(dfControl control, Vector3 from, Vector3 to)
		{
			control.RelativePosition = from;
			var tween = control.gameObject.AddComponent<dfTweenVector3>();
			tween.Target = control;
			tween.MemberName = "RelativePosition";
			tween.StartValue = from;
			tween.EndValue = to;
			tween.Length = 0.5f;
		}

		static GUITexture GuiTexture(string name, Rect inset)
		{
			var texture = Obj(name).AddComponent<GUITexture>();
			texture.texture = Blank();
			texture.pixelInset = inset;
			return texture;
		}

		static GameObject Effect(string name, GameObject parent, Vector3 position)
		{
			GameObject go = Obj(name, parent, position);
			go.AddComponent<ParticleSystem>();
			return go;
		}

		static GameObject Inactive(GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// The bike card: InfoMoto (InfoMotor) with its rating sprites and lock, and a child panel
		/// holding the Muatien and Muavang buttons with their price labels; returns that panel.
		/// </summary>
		static GameObject Card()
		{
			GameObject info = Control<dfPanel>("InfoMoto", null).gameObject;
			var card = info.AddComponent<InfoMotor>();
			Sprite("InfoSpeed", info);
			Sprite("InfoHp", info);
			Sprite("InfoNitro", info);
			card.Lock = Sprite("Lock", info);
			GameObject buttons = Control<dfPanel>("Buttons", info).gameObject;
			card.btBuy1 = Button("Muatien", buttons);
			card.btBuy2 = Button("Muavang", buttons);
			card.lbMoney = Label("Giatien", card.btBuy1).gameObject;
			card.lbCoin = Label("Giavang", card.btBuy2).gameObject;
			return buttons;
		}

		public static void Menu()
		{
			Obj("LoadInfo").AddComponent<LoadInfo>();
			Camera("Camera");
			GameObject main = Obj("Main Camera");
			main.AddComponent<Camera>();
			main.AddComponent<AdService>();
			Obj("Monotization").AddComponent<Monotization>();
			Obj("DemoScript").AddComponent<DemoScript>();
			Obj("NewBehaviourScript").AddComponent<NewBehaviourScript>();

			GameObject menu = Control<dfPanel>("MenuPanel", null).gameObject;
			menu.AddComponent<MenuControl>();
			foreach (string name in new[] { "Ads", "Bt_Achievement", "Bt_play", "Bt_moregame", "Bt_setting", "Bt_info" })
				Button(name, menu);
			Sprite("nen", menu);
			var setting = Control<dfSprite>("Bg_setting", menu);
			Slide(setting, new Vector3(-572, 109, 0), new Vector3(40, 109, 0));
			Sprite("bt_sound", setting.gameObject);
			Sprite("bt_vibrate", setting.gameObject);
			Button("bt_oksetting", setting.gameObject);
			var info = Control<dfSprite>("Bg_info", menu);
			Slide(info, new Vector3(-572, 109, 0), new Vector3(40, 109, 0));
			Slide(Label("Ten", info.gameObject), new Vector3(-600, 60, 0), new Vector3(60, 60, 0));
			Slide(Label("Thanhphan", info.gameObject), new Vector3(600, 120, 0), new Vector3(40, 120, 0));
			Button("bt_close_info", info.gameObject);

			// The quit menu: its frame and banners drawn by QuitView, NO and YES below the banner.
			GameObject quit = Inactive(Obj("QuitMenu"));
			var view = Obj("QuitView", quit).AddComponent<QuitView>();
			view.khungPause = Blank();
			view.myFont = new Font();
			view.banner = new[] { Blank(), Blank(), Blank(), Blank() };
			GuiButton("YESMENU", "YESMENU", quit, new Rect(80, 560, 150, 60));
			GuiButton("NOMENU", "NOMENU", quit, new Rect(250, 560, 150, 60));
			Obj("Back").AddComponent<BackScrip>().menu = quit;
		}

		public static void Loading()
		{
			Camera("Camera");
			GameObject tip = Obj("TipPanel");
			Label("Tip", tip);
			Obj("Spinner").AddComponent<Loading>().tipObject = tip;
		}

		public static void ShowR()
		{
			Camera("Camera");
			Obj("Camera2").AddComponent<Camera>();
			GameObject panel = Card();
			var shop = panel.AddComponent<ShopControl>();
			foreach (string name in new[] { "FreeCoin", "Bt_go", "Bt_back", "Bt_achievement", "bt_backxe", "bt_nextxe" })
				Button(name, panel);
			Label("Sovang", panel);
			Label("Sotien", panel);
			GameObject[] motos = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				motos[i] = Obj("moto" + (i + 1));
				motos[i].AddComponent<MotoShopControl>();
			}
			shop.moto1 = motos[0]; shop.moto2 = motos[1]; shop.moto3 = motos[2];
			shop.moto4 = motos[3]; shop.moto5 = motos[4]; shop.moto6 = motos[5];
			shop.hieuung_phaohoa = EngineDriver.Prefab(Effect("hieuung_phaohoa", null, new Vector3(0, 1, 0)));

			GameObject effects = Obj("EfControlShop");
			var ef = effects.AddComponent<EfControlShop>();
			ef.ef1 = Effect("ef1", effects, Vector3.zero); ef.ef2 = Effect("ef2", effects, Vector3.zero);
			ef.ef3 = Effect("ef3", effects, Vector3.zero); ef.ef4 = Effect("ef4", effects, Vector3.zero);
			ef.ef5 = Effect("ef5", effects, Vector3.zero); ef.ef6 = Effect("ef6", effects, Vector3.zero);

			Sprite("nen", null);
			Obj("Back").AddComponent<BackScrip>().show = panel;
		}

		/// <summary>A weapon or item slot: its gold and dola buttons and its Equip sprite, each with BuyItemShopButton.</summary>
		static void Slot(string name, GameObject parent, string gold, string dola)
		{
			var slot = Obj(name, parent).AddComponent<SelectItemShop>();
			slot.btBuy1 = ShopButton(gold, slot.gameObject);
			slot.btBuy2 = ShopButton(dola, slot.gameObject);
			slot.spEquip = Sprite("Equip", slot.gameObject);
			slot.spEquip.AddComponent<BuyItemShopButton>();
		}

		static GameObject ShopButton(string name, GameObject parent)
		{
			GameObject go = Button(name, parent);
			go.AddComponent<BuyItemShopButton>();
			return go;
		}

		public static void Shop()
		{
			Camera("UI Camera");
			GameObject strip = Control<dfTabstrip>("Tabstrip", null).gameObject;
			foreach (string tab in new[] { "TabCold", "TabHot", "TabItem" })
				Button(tab, strip);
			var models = strip.AddComponent<ShopShowItem>();
			models.axe = Obj("axe"); models.gay = Obj("gay"); models.kiem = Obj("kiem"); models.bua = Obj("bua");
			models.sung1 = Obj("sung1"); models.sung2 = Obj("sung2"); models.sung3 = Obj("sung3"); models.sung4 = Obj("sung4");
			models.set = Obj("set");
			Label("Sovang", null);
			Label("Sotien", null);

			// Equip highlights one slot among its siblings, so each kind of slot has a parent of its own.
			GameObject cold = Obj("ColdWeapons"), hot = Obj("HotWeapons");
			for (int i = 1; i <= 4; i++)
			{
				Slot("cold" + i, cold, "Muavang", "Muatien");
				Slot("hot" + i, hot, "Muavang", "Muatien");
			}
			GameObject items = Obj("Items");
			Slot("Item1", items, "BuyNitroGold", "BuyNitroDola");
			Slot("Item2", items, "BuyBloodGold", "BuyBloodDola");
			ShopButton("BuyShieldDola", null);
			ShopButton("BuyShieldGold", null);
			Label("Soluongkhien", null);
			foreach (string name in new[] { "Bt_naptien", "Bt_go", "Bt_back", "Bt_achievement", "FreeCoin" })
				ShopButton(name, null);

			// The detail view, opened by Show1..Show8 and closed by its Close button.
			GameObject view = Control<dfPanel>("View", null).gameObject;
			var shown = view.AddComponent<SelectItemShop>();
			shown.show = true;
			Label("Tenvp", view);
			Label("GiavangShow", view);
			Label("GiatienShow", view);
			shown.btBuy1 = ShopButton("MuavangShow", view);
			shown.btBuy2 = ShopButton("MuatienShow", view);
			shown.spEquip = Sprite("EquipShow", view);
			shown.spEquip.AddComponent<BuyItemShopButton>();
			GameObject setlanh = Sprite("setlanh", view), setnong = Sprite("setnong", view);
			string[] bigs = { "BigTick", "BigAxe", "BigHerm", "BigSword", "BigGun1", "BigGun2", "BigGun3", "BigGun4" };
			for (int i = 0; i <= 8; i++)
			{
				GameObject button = i < 8 ? Button("Show" + (i + 1), null) : Button("Close", view);
				var show = button.AddComponent<ButtonShowShop>();
				if (i < 8) show.item = Inactive(Obj(bigs[i]));
				show.nen = view;
				show.muavang = shown.btBuy1;
				show.muatien = shown.btBuy2;
				show.equip = shown.spEquip;
				show.setlanh = setlanh;
				show.setnong = setnong;
			}
			view.SetActive(false);

			// The top-up screen: nen, raised over the shop by its ZOrder, with the store's four packs.
			GameObject topUp = Sprite("nen", null);
			topUp.AddComponent<BuyIAB>();
			for (int i = 1; i <= 4; i++)
				Button("Buy" + i, topUp);
			Obj("Back").AddComponent<BackScrip>();
		}

		public static void Achievement()
		{
			Camera("UI Camera");
			Sprite("nen", null);
			Obj("Back").AddComponent<BackScrip>();
			Label("sotien", null);
			GameObject gain = Label("vangcong", null).gameObject;
			Label("sovang", null).gameObject.AddComponent<CoinLabelScrip>().vangcong = gain;
			GameObject firework = EngineDriver.Prefab(Effect("phaohoa", null, new Vector3(0, 2, -1)));
			// Built last to first, so the host's `click Get` (the first active Get) reaches the motor
			// track, which a purchase in the showroom can meet.
			for (int type = 7; type >= 1; type--)
			{
				var panel = Control<dfPanel>("Achievement" + type, null);
				panel.RelativePosition = new Vector3(10, 60 + 100 * (type - 1), 0);
				panel.gameObject.AddComponent<AchievementScrip>().type = type;
				var get = Control<dfButton>("Get", panel.gameObject);
				get.RelativePosition = new Vector3(370, 20, 0);
				get.gameObject.AddComponent<AchiButtonGet>().firework = firework;
				Sprite("iconCoin", panel.gameObject);
				Label("chitieu", panel.gameObject);
				Sprite("tiendo", panel.gameObject);
				Label("Name", panel.gameObject);
				Label("info", panel.gameObject);
			}
		}

		public static void GuiShop()
		{
			var gui = Obj("GuiShop").AddComponent<GuiShopControl>();
			gui.bt_backmoto = GuiTexture("bt_backmoto", new Rect(20, 380, 80, 80));
			gui.bt_nextmoto = GuiTexture("bt_nextmoto", new Rect(380, 380, 80, 80));
			gui.bt_back = GuiTexture("bt_back", new Rect(20, 20, 120, 60));
			gui.bt_achievement = GuiTexture("bt_achievement", new Rect(180, 20, 120, 60));
			gui.bt_next = GuiTexture("bt_next", new Rect(340, 20, 120, 60));
			gui.moto1 = Obj("moto1");
			gui.moto2 = Inactive(Obj("moto2"));
			gui.moto3 = Inactive(Obj("moto3"));
			Card().AddComponent<ShopButtonScrip>();
			Obj("StartApp").AddComponent<StartAppBackPlugin>();
		}
	}
}
