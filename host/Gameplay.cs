// The gameplay scene (shared/SCENES.md): six bikes, the road, pickups, hazards and traffic, the
// HUD, the pause and game-over screens. The road's top is at y 0.5; the bikes ride at y 1.64.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void RegisterGameplay() => EngineDriver.Register("gameplay", Gameplay);

	/// <summary>A child placed at an offset from its parent's position.</summary>
	static GameObject Part(string name, GameObject parent, float x = 0, float y = 0, float z = 0) =>
		Obj(name, parent, parent.transform.position + new Vector3(x, y, z));

	static GameObject Prefab(GameObject go) => EngineDriver.Prefab(go);

	static GameObject Fire(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<EffectTankFireControl>();
		return Prefab(go);
	}

	static GameObject Sparkle(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<CFX3_AutoStopLoopedEffect>();
		return Prefab(go);
	}

	/// <summary>A pickup whose trigger box spans y 2.5 to 5.5 wherever it is placed at height y.</summary>
	static GameObject Pickup(string tag, float x, float y, float z)
	{
		GameObject go = Obj(tag, null, new Vector3(x, y, z));
		go.tag = tag;
		Box(go, new Vector3(2, 3, 2), true).center = new Vector3(0, 4 - y, 0);
		if (tag == "coin") go.AddComponent<CoinControl>();
		else if (tag == "sung" || tag == "gay") go.AddComponent<ItemControl>();
		else go.AddComponent<NitroControl>();
		return go;
	}

	/// <summary>A body with a rigidbody and a solid box from y 0.5 up when placed at height y.</summary>
	static GameObject Vehicle(string name, string tag, float x, float y, float z, Vector3 size, GameObject parent = null)
	{
		GameObject go = Obj(name, parent, new Vector3(x, y, z));
		go.tag = tag;
		go.AddComponent<Rigidbody>();
		Box(go, size).center = new Vector3(0, 0.5f + size.y / 2 - y, 0);
		return go;
	}

	static Transform T(string name, GameObject parent, float x = 0, float z = 0) => Part(name, parent, x, 0, z).transform;

	static void Gameplay()
	{
		GameObject cam = Camera("Camera");
		cam.transform.position = new Vector3(72, 8, -5);
		var follow = cam.AddComponent<CameraControl>();
		var map = cam.AddComponent<MapControl>();

		// The HUD
		GameObject hud = Sprite("HUD", null);
		GameObject tap = Sprite("taptoPlay", hud);
		var score = Label("Diem", hud, "0").gameObject.AddComponent<Score>();
		score.taptoPlay = tap;
		GameObject nitro = Sprite("nitro", hud);
		var gauge = nitro.AddComponent<NitroBot>();
		gauge.nitrotrang = Blank();
		Sprite("hp", hud).AddComponent<HPBot>();
		var meter = Label("met", hud).gameObject.AddComponent<SpeedOmeter>();
		GameObject coins = Obj("CoinInfo", hud);
		coins.AddComponent<GUIText>();
		coins.AddComponent<CoinInfo>().coinTexture = Blank();
		coins.AddComponent<EnemyInfo>().skull = Blank();
		GameObject notice = Sprite("Thongbao", hud);
		notice.GetComponent<dfSprite>().RelativePosition = new Vector3(-180, 120, 0);
		notice.AddComponent<dfLabel>();
		notice.AddComponent<Thongbao>();
		Sprite("Blood", hud).AddComponent<BloodScrip>();
		GameObject guide = Label("Guide", hud).gameObject, hand = Sprite("BanTay", hud);
		Sprite("ImageShield", hud).AddComponent<Sudungkhien>();
		Label("NumbShield", hud);
		GameObject weapon = Obj("hienthi", hud);
		Sprite("hinhanh", weapon);
		Label("soluong", weapon);
		Image slider = Obj("SpeedSlider", hud).AddComponent<Image>();
		GameObject caught = Sprite("bg_bicanhsatbat", hud);
		var demso = Obj("DemSo", hud).AddComponent<DemSo>();
		demso.so1 = Blank(); demso.so2 = Blank(); demso.so3 = Blank();
		var help = Obj("HelpScrip", hud).AddComponent<HelpScrip>();
		help.taptoPlay = tap; help.bantay = hand; help.guide = guide;
		help.taxiGuide = Sprite("taxiGuide", hud); help.nghieng = Sprite("nghieng", hud); help.thongbao = Sprite("tip", hud);
		help.enemy = Sprite("enemy", hud); help.enemy1 = Sprite("enemy1", hud); help.enemy2 = Sprite("enemy2", hud);
		help.enemy3 = Sprite("enemy3", hud); help.enemy4 = Sprite("enemy4", hud);
		// A click on the overlay is bound to HelpScrip.tapToPlay, which hides it and starts the score.
		var play = tap.AddComponent<dfEventBinding>();
		play.EventName = "Click"; play.Target = help; play.MethodName = "tapToPlay";
		GameObject gun = Obj("GunButton", hud), boost = Obj("NitroButton", hud);
		gun.AddComponent<GUITexture>();
		boost.AddComponent<GUITexture>();
		var gunButton = gun.AddComponent<GunButton>();
		gunButton.normalTexture = Blank(); gunButton.rollOverTexture = Blank();
		var nitroButton = boost.AddComponent<NitroButton>();
		nitroButton.normalTexture = Blank(); nitroButton.rollOverTexture = Blank();
		GameObject events = Obj("EventGUI");
		var eventGUI = events.AddComponent<EventGUI>();
		Control<dfButton>("ButtonPause", events);
		Control<dfButton>("ButtonGun", events);
		GameObject nitroControl = Control<dfButton>("ButtonNitro", events).gameObject;

		// Pause
		GameObject pauseView = Obj("pauseView"), menuView = Obj("menuView");
		pauseView.AddComponent<Image>();
		menuView.AddComponent<Image>();
		GuiButton("RESUME", "RESUME", pauseView, new Rect(180, 250, 120, 60));
		GuiButton("MENU", "MENU", pauseView, new Rect(180, 330, 120, 60));
		GuiButton("MusicButton", "MUSIC", pauseView, new Rect(40, 410, 120, 60));
		GuiButton("SoundButton", "SOUND", pauseView, new Rect(320, 410, 120, 60));
		GuiButton("YES", "YES", menuView, new Rect(40, 170, 120, 60));
		GuiButton("NO", "NO", menuView, new Rect(320, 170, 120, 60));
		eventGUI.pauseView = pauseView;
		eventGUI.menuView = menuView;
		var pause = Obj("PauseControl").AddComponent<PauseScrip>();
		pause.pauseView = pauseView; pause.menuView = menuView; pause.myGUI = events;
		pause.pause = Blank(); pause.textQuitGame = Blank();
		var newPause = Obj("NewPauseControl").AddComponent<NewPauseControl>();
		newPause.pause = pauseView.GetComponent<Image>();
		newPause.menu = menuView.GetComponent<Image>();
		Obj("Back").AddComponent<BackScrip>();

		// Game over: the panel the save-me offer slides away, and the buttons
		GameObject over = Control<dfPanel>("GameOver", null).gameObject;
		var gameOver = over.AddComponent<GameOverScrip>();
		gameOver.GameOver = over; gameOver.gui = hud; gameOver.myFont = new Font(); gameOver.khung = Blank();
		gameOver.Rateus = Sprite("Rateus", over);
		GameObject save = Obj("SaveMe", over);
		save.AddComponent<SaveMe>();
		Control<dfButton>("ButtonSave", save);
		Label("CostLabel", Obj("Cost", over));
		Sprite("Time", over);
		GuiButton("AGAIN", "AGAIN", over, new Rect(40, 560, 120, 60));
		GuiButton("SHOP", "SHOP", over, new Rect(180, 560, 120, 60));
		GuiButton("MAINMENU", "MAINMENU", over, new Rect(320, 560, 120, 60));
		GuiButton("MENUPLAY", "MENUPLAY", over, new Rect(40, 660, 120, 60));
		GuiButton("RESTART1", "RESTART1", over, new Rect(180, 660, 120, 60));
		GuiButton("FB", "FB", over, new Rect(320, 660, 120, 60));
		gameOver.Rateus.SetActive(false);
		over.SetActive(false);

		// Prefabs the bikes spawn
		GameObject bullet = Obj("bullet");
		bullet.tag = "bullet";
		Box(bullet, new Vector3(0.4f, 0.4f, 6), true);
		GameObject decal = Obj("efBullet");
		decal.AddComponent<DecalDestroyer>();
		bullet.AddComponent<BulletControl>().efBullet = Prefab(decal);
		Prefab(bullet);
		GameObject dead = Prefab(Obj("chetObject"));
		GameObject redNitro = Sparkle("annitrodo"), blueNitro = Sparkle("annitroxanh"), item = Sparkle("ansung");

		var bikes = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject m = bikes[i] = Obj("Motorcycle", null, new Vector3(72, 1.64f, 0));
			m.tag = "moto";
			m.AddComponent<Rigidbody>();
			Box(m, new Vector3(1, 2.2f, 2));
			var b = m.AddComponent<BikeControler>();
			b.speed_run = 60; // faster than the traffic bikes' 50, so the rider catches them up
			Part("ForPolice", m);
			GameObject range = Part("phamvitatancong", m, 0, -0.2f);
			range.tag = "phamvitatancong";
			Box(range, new Vector3(6, 1.6f, 4), true);
			GameObject rider = b.nhanvat = Part("nhanvat", m);
			rider.AddComponent<Animation>();
			b.nvsong = Part("nvsong", rider);
			b.nvchet = Part("nvchet", rider);
			GameObject holder = Part("vukhi", rider);
			var arms = holder.AddComponent<Vukhi>();
			b.sung = Part("sung", holder); b.gayphai = Part("gayphai", holder); b.gaytrai = Part("gaytrai", holder);
			arms.sung1 = Part("sung1", b.sung); arms.sung2 = Part("sung2", b.sung);
			arms.sung3 = Part("sung3", b.sung); arms.sung4 = Part("sung4", b.sung);
			arms.gay = Part("gay", b.gayphai); arms.ruu = Part("ruu", b.gayphai);
			arms.bua = Part("bua", b.gayphai); arms.kiem = Part("kiem", b.gayphai);
			b.wheelN = T("wheelN", m, 0, 1); b.wheelB = T("wheelB", m, 0, -1);
			b.head = T("head", m, 0, 1); b.body = T("body", m); b.tail = T("tail", m, 0, -1);
			b.left = T("left", m, -0.5f, 1); b.right = T("right", m, 0.5f, 1);
			b.psbullet = T("psbullet", m, 0, 2); b.positionEffectNitro = T("positionEffectNitro", m);
			b.effect_cophai = Part("effect_cophai", m); b.effect_cotrai = Part("effect_cotrai", m);
			b.hieuung_chayxe = Part("hieuung_chayxe", m); b.hieuungnoxe = Part("hieuungnoxe", m);
			b.hieuungnitro = Part("hieuungnitro", m); b.hieuungkhoi = Part("hieuungkhoi", m);
			b.hieuung_baove = Part("hieuung_baove", m);
			b.hieuuungannitrodo = redNitro; b.hieuuungannitroxanh = blueNitro; b.hieuungansung = item;
			b.bullet = bullet; b.chetObject = dead;
			b.GameOver = over; b.bg_bicanhsatbat = caught; b.taptostart = tap; b.hienthi = weapon; b.SpeedSlider = slider;
		}
		// ButtonNitro is bound to the bikes' OnButtonDown and OnButtonUp, which hold the boost.
		foreach (GameObject m in bikes)
			foreach (string e in new[] { "MouseDown", "MouseUp" })
			{
				var bind = nitroControl.AddComponent<dfEventBinding>();
				bind.EventName = e; bind.Target = m.transform; bind.MethodName = e == "MouseDown" ? "OnButtonDown" : "OnButtonUp";
			}
		follow.moto1 = score.moto1 = gauge.moto1 = meter.moto1 = bikes[0];
		follow.moto2 = score.moto2 = gauge.moto2 = meter.moto2 = bikes[1];
		follow.moto3 = score.moto3 = gauge.moto3 = meter.moto3 = bikes[2];
		follow.moto4 = score.moto4 = gauge.moto4 = meter.moto4 = bikes[3];
		follow.moto5 = score.moto5 = gauge.moto5 = meter.moto5 = bikes[4];
		follow.moto6 = score.moto6 = gauge.moto6 = meter.moto6 = bikes[5];

		// The road, four sections of 4000 that MapControl cycles
		GameObject[] maps = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			maps[i] = Obj("map" + (i + 1), null, new Vector3(0, 0, 4000 * i));
			GameObject road = Part("road", maps[i], 72.25f, 0, 2000);
			road.tag = "road";
			Box(road, new Vector3(23, 1, 4020));
		}
		map.map1 = maps[0]; map.map2 = maps[1]; map.map3 = maps[2]; map.map4 = maps[3];
		map.bg = Obj("bg");
		map.bg.AddComponent<Renderer>();
		map.bg_rung = new Material(); map.bg_thanhpho = new Material(); map.bg_samac = new Material(); map.bg_bien = new Material();
		map.race_vong1 = Obj("race_vong1"); map.race_vong2 = Obj("race_vong2");
		map.race_vong3 = Obj("race_vong3"); map.race_vong4 = Obj("race_vong4");
		map.nitrodo = Prefab(Pickup("nitrodo", 0, 6, 0));
		map.nitroxanh = Prefab(Pickup("nitroxanh", 0, 6, 0));
		map.sung = Prefab(Pickup("sung", 0, 4, 0));
		map.gay = Prefab(Pickup("gay", 0, 4, 0));

		// Pickups on the centre lane ahead of the start, and a barrier farther on
		for (int z = 100; z <= 108; z += 4) Pickup("coin", 72, 4, z);
		Pickup("nitrodo", 72, 4, 140);
		Pickup("nitroxanh", 72, 4, 170);
		Pickup("sung", 72, 4, 200);
		Pickup("gay", 72, 4, 230);
		GameObject barrier = Obj("barrier", null, new Vector3(72, 1.5f, 400));
		barrier.tag = "barrier";
		Box(barrier, new Vector3(4, 2, 1));

		// Hazards CallEnemy releases, types 1 to 6
		GameObject fire = Fire("explosion"), hit = Fire("hieuungno");
		var hazards = new GameObject[6];
		GameObject container = hazards[0] = Vehicle("Container", "enemy", 0, 10.85896f, 0, new Vector3(3, 4, 8));
		var tank = container.AddComponent<TankScrip>();
		tank.explosion = fire; tank.hieuungno = hit;
		tank.NR = T("NR", container); tank.NL = T("NL", container); tank.BR = T("BR", container); tank.BL = T("BL", container);
		tank.centerCheck = T("centerCheck", container); tank.leftCheck = T("leftCheck", container); tank.rightCheck = T("rightCheck", container);
		for (int i = 1; i < 3; i++)
		{
			GameObject car = hazards[i] = Vehicle(i == 1 ? "Taxi" : "Humer", "enemy", 0, i == 1 ? -1.396f : -0.816f, 0, new Vector3(3, 4, 5));
			var taxi = car.AddComponent<TaxiScrip>();
			taxi.x_gioihan_trai = 63; taxi.x_gioihan_phai = 81;
			taxi.explosion = fire; taxi.hieuungno = hit;
			taxi.wheelBL = T("wheelBL", car); taxi.wheelBR = T("wheelBR", car); taxi.wheelNL = T("wheelNL", car); taxi.wheelNR = T("wheelNR", car);
			taxi.centerCheck = T("centerCheck", car); taxi.leftCheck = T("leftCheck", car); taxi.rightCheck = T("rightCheck", car);
			taxi.denphai = Part("denphai", car); taxi.dentrai = Part("dentrai", car);
		}
		GameObject police = hazards[3] = Vehicle("Police", "enemyPolice", 0, 1.2f, 0, new Vector3(1, 2.2f, 2));
		var cop = police.AddComponent<PoliceScrip>();
		cop.WN = T("WN", police); cop.WB = T("WB", police);
		cop.head = T("head", police, 0, 1); cop.body = T("body", police); cop.tail = T("tail", police, 0, -1);
		cop.nhanvat = Part("nhanvat", police);
		cop.nhanvat.AddComponent<Animation>();
		cop.gayL = Part("gayL", police); cop.gayR = Part("gayR", police);
		cop.moto1 = bikes[0]; cop.moto2 = bikes[1]; cop.moto3 = bikes[2]; cop.moto4 = bikes[3]; cop.moto5 = bikes[4]; cop.moto6 = bikes[5];
		GameObject copRange = Part("phamvidichtancong", police);
		copRange.tag = "phamvidichtancong";
		Box(copRange, new Vector3(6, 2, 4), true);
		GameObject stopMan = hazards[4] = Obj("StopMan");
		stopMan.tag = "barrier";
		Box(stopMan, new Vector3(1, 2, 1)).center = new Vector3(0, 1.5f, 0);
		GameObject bird = hazards[5] = Obj("Bird");
		bird.tag = "dapmat";
		Box(bird, new Vector3(2, 2, 2), true);
		foreach (GameObject h in hazards) Prefab(h);
		Obj("CallEnemy").AddComponent<CallEnemy>().enemies = hazards;
		map.xebus = container; map.taxi = hazards[1]; map.inova = hazards[2];

		// Traffic bikes that Quanlyxeco wakes as the rider comes within reach, and recycles
		GameObject traffic = Obj("Quanlyxeco");
		traffic.AddComponent<Quanlyxeco>();
		GameObject blast = Fire("motorExplosion"), spark = Fire("spark");
		float[] lanes = { 66, 78, 69, 76 };
		for (int i = 0; i < 4; i++)
		{
			GameObject e = Vehicle("motorAI" + (i + 1), "motorAI", lanes[i], 1.6f, 250 + 150 * i, new Vector3(1, 2.2f, 2), traffic);
			var ai = e.AddComponent<MotorEnemyScrip>();
			GameObject reach = Part("phamvidichtancong", e);
			reach.tag = "phamvidichtancong";
			Box(reach, new Vector3(8, 2, 4), true);
			ai.wheelN = T("wheelN", e, 0, 1); ai.wheelB = T("wheelB", e, 0, -1);
			ai.head = T("head", e, 0, 1); ai.body = T("body", e); ai.tail = T("tail", e, 0, -1);
			ai.leftPosition = T("leftPosition", e, -0.5f, 1.1f); ai.centerPosition = T("centerPosition", e, 0, 1.1f);
			ai.rightPosition = T("rightPosition", e, 0.5f, 1.1f);
			ai.warning = Part("warning", e); ai.gayL = Part("gayL", e); ai.gayR = Part("gayR", e);
			ai.nhanvat = Part("nhanvat", e);
			ai.nhanvat.AddComponent<Animation>();
			ai.explosion = blast; ai.hieuungno = spark;
			e.SetActive(false);
		}
		map.moto_enemy = traffic.transform.GetChild(0).gameObject;

		// Decor
		GameObject decor = Obj("Decor", null, new Vector3(90, 0, 300));
		Part("wheel", decor).AddComponent<WheelControl>();
		Part("fan", decor).AddComponent<QuayVatPham>().y = 90;
		GameObject window = Part("window", decor);
		window.AddComponent<WinCutter>().meshRenderer = window.AddComponent<MeshRenderer>();
		Part("Convergence", decor, 0, 10);
		GameObject sparks = Part("sparks", decor);
		sparks.AddComponent<ParticleEmitter>().particles = new Particle[3];
		sparks.AddComponent<ParticleConvergence>();
	}
}
