/*
 * Acceptance tests for the gun scenes. Each test starts a scene through Start with a Gun value,
 * then drives it only through Engine's touches, drags, taps, key presses and timed waits. It then
 * checks transforms, the ammo label, static flags on the script classes and how many times a line
 * appears in Engine's log. Options saved through PlayerPrefs carry over into a later Start,
 * whether they are set before the first Start or by one Start and read after a second. Several
 * tests build objects with Make, add behaviours, fill their fields, and step one frame with
 * Engine.Frame() before any input.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, started as the engine starts it.</summary>
public class Jobs : Play
{
	[Fact]
	public void Job01_FireByTouchingTheGun()
	{
		Start(Gun.Pistol);
		// No option is set in this test, and at start only the smoke toggle is on.
		Assert.True(scene.smoke.isOn && !scene.ammo.isOn && !scene.vibrate.isOn && !scene.shake.isOn && !scene.screen.isOn);
		// A drag of 30 to the left in three steps, then half a second, leaves the hammer at 30.
		// The hammer must fall below 29 as soon as the touch on ok begins.
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.Equal(30f, Z(scene.hammer), 3);
		Engine.Touch(scene.ok, TouchPhase.Began);
		Assert.Equal(20f, Z(scene.ok), 3);
		Assert.True(Z(scene.hammer) < 29f);
		// Once the touch ends and half a second passes, exactly one shot has been taken. The label
		// drops from "x 10" to "x 9", each fire effect is logged once, and rep, hammer and the
		// ready state are back as before.
		Engine.Touch(scene.ok, TouchPhase.Ended);
		Assert.Equal(0f, Z(scene.ok));
		Engine.Wait(0.5f);
		Assert.Equal("x 9", Label);
		foreach (string line in new[] { "sound sounds/fire", "particles muzzle flash/flash", "particles muzzle flash/smoke", "particles eject shell", "plays gun fire" })
			Assert.Equal(1, Engine.Count(line));
		Assert.Equal(0f, scene.rep.transform.localPosition.x);
		Assert.Equal(30f, Z(scene.hammer), 3);
		Assert.True(Prebacaj.readyToFire && scene.bulletIn.activeSelf);
	}

	[Fact]
	public void Job02_FireByTheFireButton()
	{
		Start(Gun.Rifle);
		// Readying through ClickDetectTarget and firing through FireClick must give the same
		// single shot as the touch path of Job01.
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		scene.prebacaj.FireClick();
		Engine.Wait(0.5f);
		Assert.Equal("x 9", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
	}

	[Fact]
	public void Job03_ShakeToFire()
	{
		// The option is saved before Start so that it is already in place when the scene starts.
		PlayerPrefs.SetInt("shake", 1);
		Start(Gun.Rifle);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(1f);
		Assert.Equal("x 10", Label);
		// Holding (0, 3, 0) for one second, then a resting (0, 0, -1), takes the label from "x 10"
		// to "x 3", seven fewer during the shake.
		Input.acceleration = new Vector3(0f, 3f, 0f);
		Engine.Wait(1f);
		Input.acceleration = new Vector3(0f, 0f, -1f);
		Engine.Wait(0.5f);
		Assert.Equal("x 3", Label);
	}

	[Fact]
	public void Job04_OptionsAreSavedAndFollowedOnTheNextStart()
	{
		Start(Gun.Pistol);
		// Each toggle and the slider are set first, then the matching setter is called; the second
		// Start must read every one of them back.
		scene.slider.value = 2f;
		scene.prebacaj.SetTime();
		scene.ammo.isOn = scene.screen.isOn = scene.vibrate.isOn = scene.shake.isOn = true;
		scene.smoke.isOn = false;
		scene.prebacaj.SetOptionAmmo();
		scene.prebacaj.SetOptionSmoke();
		scene.prebacaj.setScreenOrientation();
		scene.prebacaj.SetOptionVibrate();
		scene.prebacaj.SetOptionShake();
		Start(Gun.Pistol);
		Assert.Equal(2f, scene.slider.value);
		Assert.True(scene.ammo.isOn && !scene.smoke.isOn && scene.screen.isOn && scene.vibrate.isOn && scene.shake.isOn);
		Assert.True(Screen.autorotateToLandscapeRight);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		// With ammo on, the shot leaves the label at "x 10", where Job01 with ammo off drops it to
		// "x 9". Vibrate logs one Vibrate(50), and with smoke off no smoke particles are logged.
		Assert.Equal("x 10", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
		Assert.Equal(1, Engine.Count("android currentActivity.Vibrate(50)"));
		Assert.Equal(0, Engine.Count("particles muzzle flash/smoke"));
	}

	[Fact]
	public void Job05_RackTheSlideByDrag()
	{
		Start(Gun.Pistol);
		// The first drag only readies: bullet and bulletIn are shown, rep is back at 0 and the
		// label is still "x 10". A second drag while ready gives "x 9" with an ejected bullet, and
		// each drag logs one rep release sound, two in all.
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.True(Prebacaj.readyToFire && scene.bulletIn.activeSelf && scene.bullet.activeSelf);
		Assert.Equal(0f, scene.rep.transform.localPosition.x);
		Assert.Equal("x 10", Label);
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.Equal("x 9", Label);
		Assert.Equal(1, Engine.Count("particles eject bullet"));
		Assert.Equal(2, Engine.Count("sound sounds/rep release"));
	}

	[Fact]
	public void Job06_RackByTheButtonAndCockARevolverOrSpecialGun()
	{
		// Readying by the button differs by gun. The pistol's rep returns to 0 with one release
		// sound, the revolver's rep stays at 20, and the special gun ends ready with nategnut set
		// and one hammer sound.
		Start(Gun.Pistol);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.True(Prebacaj.readyToFire && scene.bulletIn.activeSelf);
		Assert.Equal(0f, scene.rep.transform.localPosition.x);
		Assert.Equal(1, Engine.Count("sound sounds/rep release"));
		Start(Gun.Revolver);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.Equal(20f, Z(scene.rep), 3);
		Start(Gun.Special);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.True(Prebacaj.readyToFire && Prebacaj.nategnut);
		Assert.Equal(1, Engine.Count("sound sounds/hammer"));
	}

	[Fact]
	public void Job07_RevolverFiresChamberByChamberAndReloads()
	{
		Start(Gun.Revolver);
		// Five FireClick calls half a second apart empty the revolver: the label reads "x 0", five
		// fire sounds are logged and every chamber sprite is hidden.
		for (int i = 0; i < 5; i++)
		{
			scene.prebacaj.FireClick();
			Engine.Wait(0.5f);
		}
		Assert.Equal("x 0", Label);
		Assert.Equal(5, Engine.Count("sound sounds/fire"));
		Assert.All(scene.prebacaj.revolver.revolverBullets, b => Assert.False(b.GetComponent<SpriteRenderer>().enabled));
		Assert.Equal(288f, Z(scene.burenceImage), 2);
		// A sixth FireClick adds no fire sound. By then three no-ammo sounds are logged and
		// burenceImage is back at 0.
		scene.prebacaj.FireClick();
		Engine.Wait(0.5f);
		Assert.Equal(5, Engine.Count("sound sounds/fire"));
		Assert.Equal(3, Engine.Count("sound sounds/no ammo"));
		Assert.Equal(0f, Z(scene.burenceImage), 2);
		// EjectBarrell plus three seconds refills the label to "x 5" and shows every chamber
		// sprite again.
		scene.prebacaj.EjectBarrell();
		Engine.Wait(3f);
		Assert.Equal("x 5", Label);
		Assert.All(scene.prebacaj.revolver.revolverBullets, b => Assert.True(b.GetComponent<SpriteRenderer>().enabled));
		// Rep is checked while the touch is held: moved 10 down, Z gives 10 for rep and 355 for
		// ok. After release and half a second, rep is back at 0.
		Engine.Touch(scene.rep, TouchPhase.Began);
		Engine.Touch(scene.rep, TouchPhase.Moved, new Vector2(0f, -10f));
		Assert.Equal(10f, Z(scene.rep), 3);
		Assert.Equal(355f, Z(scene.ok), 3);
		Engine.Touch(scene.rep, TouchPhase.Ended);
		Engine.Wait(0.5f);
		Assert.Equal(0f, Z(scene.rep), 3);
	}

	[Fact]
	public void Job08_SpecialGunCocksFiresAndReloadsItsShells()
	{
		Start(Gun.Special);
		SpecialGun gun = scene.special;
		// Each pass readies with a 30-down drag in one step, then fires. The expected label is "x
		// " + (2 - shot), so "x 1" after the first pass and "x 0" after the second, and both
		// pellets end hidden.
		for (int shot = 1; shot <= 2; shot++)
		{
			Engine.Drag(scene.rep, new Vector2(0f, -30f), 1);
			Assert.True(Prebacaj.readyToFire);
			scene.prebacaj.FireClick();
			Engine.Wait(0.5f);
			Assert.Equal("x " + (2 - shot), Label);
		}
		Assert.False(gun.pellet1.GetComponent<MeshRenderer>().enabled || gun.pellet2.GetComponent<MeshRenderer>().enabled);
		// Two taps on the gun's own object log only one "cev open".
		Engine.Tap(gun.gameObject);
		Engine.Tap(gun.gameObject);
		Assert.Equal(1, Engine.Count("plays cev open"));
		// The first tap of bullet1 shows shell1 and pellet1 after 1.1 s but leaves "x 0"; a second
		// tap brings the label to "x 1".
		Engine.Tap(gun.bullet1);
		Engine.Wait(1.1f);
		Assert.True(gun.shell1.activeSelf && gun.pellet1.GetComponent<MeshRenderer>().enabled);
		Assert.Equal("x 0", Label);
		Engine.Tap(gun.bullet1);
		Assert.Equal("x 1", Label);
		Engine.Wait(1f);
		Engine.Tap(gun.gameObject);
		Engine.Wait(0.5f);
		Assert.Equal(1, Engine.Count("plays cev close"));
		// The reload button runs a full cycle within five seconds: the label reads "x 2", a second
		// open and a second close are logged, and isOptions ends false.
		scene.reloadButton.onClick.Invoke();
		Engine.Wait(5f);
		Assert.Equal("x 2", Label);
		Assert.Equal(2, Engine.Count("plays cev open"));
		Assert.Equal(2, Engine.Count("plays cev close"));
		Assert.False(Prebacaj.isOptions);
	}

	[Fact]
	public void Job09_MagazineOutAndIn()
	{
		Start(Gun.Pistol);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		// After the magazine tap, reloadButton's object stands at 270 at 0.2 s and is back at 0 by
		// 1 s. At that point the label reads "x 1" and one mag out sound is logged.
		Engine.Tap(scene.magazine);
		Engine.Wait(0.2f);
		Assert.Equal(270f, Z(scene.reloadButton.gameObject), 3);
		Engine.Wait(0.8f);
		Assert.Equal("x 1", Label);
		Assert.Equal(1, Engine.Count("sound sounds/mag out"));
		Assert.Equal(0f, Z(scene.reloadButton.gameObject), 3);
		scene.reloadButton.onClick.Invoke();
		Engine.Wait(1f);
		Assert.Equal("x 10", Label);
		// The out clip plays backwards, so its start events sound the magazine going in.
		Assert.Equal(1, Engine.Count("plays gunSanzerOut backwards"));
		Assert.Equal(1, Engine.Count("sound sounds/mag in"));
	}

	[Fact]
	public void Job10_FireRateSelectorOfThreePositions()
	{
		Start(Gun.Rifle);
		GameObject lever = Make("rate", 4f, 0f, true);
		FireRate rate = lever.AddComponent<FireRate>();
		rate.numberOfPos = 3;
		rate.pos2 = 30f;
		rate.pos3 = 60f;
		rate.sprite = new[] { new Sprite(), new Sprite(), new Sprite() };
		Image status = GameObject.Find("rate status").GetComponent<Image>();
		Engine.Frame();
		// Tap i expects modes[i], sprites[i], angles[i] and limits[i]. The first tap gives mode 2,
		// sprite 1, 30 and limit 2; the second gives mode 1, sprite 0, 60 and limit 1; the third
		// wraps to mode 3, sprite 2, 0 and limit 2.
		int[] modes = { 2, 1, 3 }, sprites = { 1, 0, 2 };
		float[] angles = { 30f, 60f, 0f }, limits = { 2f, 1f, 2f };
		for (int i = 0; i < 3; i++)
		{
			Engine.Tap(lever);
			Engine.Wait(0.6f);
			Assert.Equal(modes[i], Prebacaj.modeOfFire);
			Assert.Equal(limits[i], Repertir.horizontalLimit);
			Assert.Equal(angles[i], Z(lever), 3);
			Assert.Same(rate.sprite[sprites[i]], status.sprite);
		}
		Assert.Equal(3, Engine.Count("sound sounds/rate of fire"));
	}

	[Fact]
	public void Job11_LauncherLoadsAndFires()
	{
		Start(Gun.Pistol);
		Launcher launcher = StartLauncher();
		// Tapping okidac with nothing loaded logs no LauncherFire, even after 3.5 s.
		Engine.Tap(launcher.okidac);
		Engine.Wait(3.5f);
		Assert.Equal(0, Engine.Count("LauncherFire"));
		// Tapping AmmunitionColider clones the shell at x 6, hides the collider and plays
		// launcherAmmoIn on the clone. The next okidac tap plays LauncherFire on the main camera.
		Engine.Tap(launcher.AmmunitionColider);
		GameObject clone = GameObject.Find("shell(Clone)");
		Assert.Equal(6f, clone.transform.position.x);
		Assert.False(launcher.AmmunitionColider.activeSelf);
		Assert.Equal(1, Engine.Count("animation shell(Clone) plays launcherAmmoIn"));
		Engine.Tap(launcher.okidac);
		Assert.Equal(1, Engine.Count("animation Main Camera plays LauncherFire"));
		// Within 3.1 s come the explosion, the collider again and AmmoShowLauncher; one second
		// more and the clone can no longer be found.
		Engine.Wait(3.1f);
		Assert.Equal(1, Engine.Count("particles explode"));
		Assert.True(launcher.AmmunitionColider.activeSelf);
		Assert.Equal(1, Engine.Count("plays AmmoShowLauncher"));
		Engine.Wait(1f);
		Assert.Null(GameObject.Find("shell(Clone)"));
	}

	[Fact]
	public void Job12_AttachmentsToggleAndTheLastIsRestored()
	{
		Start(Gun.Pistol);
		WeaponController weapon = Attachments();
		weapon.ObjectOne();
		weapon.ItemSilencer();
		// The silencer's move is complete at 0.6 s, but isSuppressor only turns true by 1.1 s.
		Engine.Wait(0.6f);
		Assert.Equal(1f, weapon.item1.transform.localPosition.y);
		Assert.Equal(2f, weapon.itemS.transform.localPosition.y);
		Assert.False(Prebacaj.isSuppressor);
		Engine.Wait(0.5f);
		Assert.True(Prebacaj.isSuppressor);
		weapon.DiableItem1();
		weapon.SpecalCase();
		weapon.IronRotate();
		Engine.Wait(0.6f);
		Assert.Equal(90f, weapon.iron1.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(0f, weapon.item1.transform.localPosition.y);
		Assert.Equal(1f, weapon.item5.transform.localPosition.y);
		// A fresh Start and Attachments() must restore the last state: iron rotated, fifth item
		// on, first item and silencer off.
		Start(Gun.Pistol);
		weapon = Attachments();
		Assert.True(weapon.IsIronRotated && weapon.IsFifthOn && !weapon.IsFirstOn && !weapon.IsSilencerOn);
	}

	[Fact]
	public void Job13_PartTogglesSlideOrTurn()
	{
		Start(Gun.Pistol);
		// One toggle slides cover from startPos1 to endPos1, with dugme hidden while it moves; the
		// other turns latch to EndRotZ.
		ObjectToggle slide = Make("slide toggle").AddComponent<ObjectToggle>();
		slide.item1 = Make("cover", 4f, 0f, true);
		slide.startPos1 = new Vector3(4f, 0f, 0f);
		slide.endPos1 = new Vector3(4f, 0.4f, 0f);
		slide.dugme = Make("dugme");
		ObjectToggle turn = Make("turn toggle").AddComponent<ObjectToggle>();
		turn.item1 = Make("latch", -4f, 0f, true);
		turn.RotationType = true;
		turn.EndRotZ = 45f;
		Engine.Frame();
		Engine.Tap(slide.item1);
		Assert.False(slide.dugme.activeSelf);
		Engine.Wait(0.2f);
		// This tap comes at 0.2 s, mid-move, and must not turn the slide back. After 0.7 s the
		// slide is on, dugme is shown and cover is at y 0.4.
		Engine.Tap(slide.item1);
		Engine.Tap(turn.item1);
		Engine.Wait(0.7f);
		Assert.True(slide.IsOn && slide.dugme.activeSelf);
		Assert.Equal(0.4f, slide.item1.transform.localPosition.y);
		Assert.Equal(45f, Z(turn.item1), 3);
		Engine.Tap(slide.item1);
		Engine.Tap(turn.item1);
		Engine.Wait(0.7f);
		Assert.Equal(0f, slide.item1.transform.localPosition.y);
		Assert.Equal(0f, Z(turn.item1), 3);
	}

	[Fact]
	public void Job14_LightsAndLaser()
	{
		Start(Gun.Pistol);
		// The lights switch has a click sound, the laser moves its button by translate to y 1, and
		// the second switch swaps button for secondButton.
		lightsOnOff lights = Make("light switch", 4f, 0f).AddComponent<lightsOnOff>();
		lights.button = Make("light button");
		lights.imgLight = Make("light");
		lights.sound = Make("click").AddComponent<AudioSource>();
		lightsOnOff laser = Make("laser switch", -4f, 0f).AddComponent<lightsOnOff>();
		laser.button = Make("laser button");
		laser.imgLight = Make("laser");
		laser.setttings.translate = true;
		laser.setttings.EndPosT = new Vector3(0f, 1f, 0f);
		lightsOnOff second = Make("second switch", 4f, 2f).AddComponent<lightsOnOff>();
		second.button = Make("first state");
		second.imgLight = Make("beam");
		second.secondButton = Make("second state");
		second.secondButton.SetActive(false);
		Engine.Frame();
		Engine.Tap(lights.gameObject);
		Engine.Wait(0.2f);
		// A second tap on lights 0.2 s after the first must not switch it back, and the two taps
		// log only one click.
		Engine.Tap(lights.gameObject);
		Engine.Tap(laser.gameObject);
		Engine.Tap(second.gameObject);
		Engine.Wait(0.5f);
		Assert.True(lights.isOn && lights.button.activeSelf && lights.imgLight.activeSelf);
		Assert.Equal(1, Engine.Count("sound click"));
		Assert.True(laser.isOn && laser.imgLight.activeSelf);
		Assert.Equal(1f, laser.button.transform.localPosition.y);
		Assert.True(second.secondButton.activeSelf && !second.button.activeSelf && !second.imgLight.activeSelf);
		// Switching off takes effect at once, with no wait.
		Engine.Tap(lights.gameObject);
		Assert.False(lights.isOn || lights.button.activeSelf || lights.imgLight.activeSelf);
	}

	[Fact]
	public void Job15_CameraZoom()
	{
		Start(Gun.Pistol);
		Camera camera = Camera.main;
		camera.gameObject.AddComponent<BoxCollider>();
		CameraIn zoom = camera.gameObject.AddComponent<CameraIn>();
		zoom.zoomedSize = 3f;
		zoom.duration = 1.5f;
		zoom.endPos = new Vector3(1f, 1f, -10f);
		Engine.Frame();
		// Two taps zoom in only once: after 0.6 s the size is 3, x is 1 and the text reads "-".
		// mZoom then returns to size 5, x 0 and "+".
		Engine.Tap(camera.gameObject);
		Engine.Tap(camera.gameObject);
		Engine.Wait(0.6f);
		Assert.Equal(3f, camera.orthographicSize);
		Assert.Equal(1f, camera.transform.position.x);
		Assert.Equal("-", GameObject.Find("zoom").GetComponent<Text>().text);
		zoom.mZoom();
		Engine.Wait(0.6f);
		Assert.Equal(5f, camera.orthographicSize);
		Assert.Equal(0f, camera.transform.position.x);
		Assert.Equal("+", GameObject.Find("zoom").GetComponent<Text>().text);
	}

	[Fact]
	public void Job16_CustomizePanelTurnsTouchOffAndShowsAnAdOnce()
	{
		Start(Gun.Pistol);
		GameObject panel = Make("customize");
		Animator animator = panel.AddComponent<Animator>();
		CustomizePopUp popup = panel.AddComponent<CustomizePopUp>();
		popup.gms = new[] { Make("gm") };
		Engine.Frame();
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		// While "data" is 1, the options button is not interactable and gms are hidden. Touches,
		// taps and drags do nothing: ok stays at 0, nothing is logged and the label stays "x 10".
		popup.ShowHide();
		Assert.Equal(1, animator.GetInteger("data"));
		Assert.False(scene.optionsButton.interactable || popup.gms[0].activeSelf);
		int logged = Engine.Log.Count;
		Engine.Touch(scene.ok, TouchPhase.Began);
		Assert.Equal(0f, Z(scene.ok));
		Engine.Touch(scene.ok, TouchPhase.Ended);
		Engine.Tap(scene.magazine);
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(1f);
		Assert.Equal("x 10", Label);
		Assert.Equal(logged, Engine.Log.Count);
		// Calling AnimSetInt with the same value twice sets "show" to 2, then back to 0.
		popup.AnimSetInt(2);
		Assert.Equal(2, animator.GetInteger("show"));
		popup.AnimSetInt(2);
		Assert.Equal(0, animator.GetInteger("show"));
		// Hiding restores the button and gms and logs one interstitial ad, and firing works again.
		// A further show and hide logs no second ad.
		popup.ShowHide();
		Assert.Equal(0, animator.GetInteger("data"));
		Assert.True(scene.optionsButton.interactable && popup.gms[0].activeSelf);
		Assert.Equal(1, Engine.Count("interstitial ad would show"));
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal("x 9", Label);
		popup.ShowHide();
		popup.ShowHide();
		Assert.Equal(1, Engine.Count("interstitial ad would show"));
	}

	[Fact]
	public void Job17_Menu()
	{
		Start(Gun.Pistol);
		GameObject panel = Make("menu panel");
		// The panel gets 0.5 s "menu open" and "menu close" clips. ShowHideMenu alternates between
		// them, and while the menu is open buildButton is off and gms are hidden.
		WeaponScene.Clips(panel, 0.5f, "menu open", "menu close");
		MenuScript menu = panel.AddComponent<MenuScript>();
		menu.gms = new[] { Make("gm") };
		Engine.Frame();
		menu.ShowHideMenu();
		Assert.Equal(1, Engine.Count("plays menu open"));
		Assert.False(scene.buildButton.interactable || menu.gms[0].activeSelf);
		menu.ShowHideMenu();
		Assert.Equal(1, Engine.Count("plays menu close"));
		Assert.True(scene.buildButton.interactable && menu.gms[0].activeSelf);
	}

	[Fact]
	public void Job18_ButtonsUnlockedByASavedValue()
	{
		// The saved 1 matches PrefsBroj 1 and not 2, so after the first frame only the first
		// button is interactable. SetButtonsInteractable then reverses both.
		PlayerPrefs.SetInt("gun unlocked", 1);
		Start(Gun.Pistol);
		ButtonInteractable unlocked = Make("unlocked").AddComponent<ButtonInteractable>();
		ButtonInteractable locked = Make("locked").AddComponent<ButtonInteractable>();
		unlocked.imepuske = locked.imepuske = "gun unlocked";
		unlocked.PrefsBroj = 1;
		locked.PrefsBroj = 2;
		unlocked.buttons = new[] { Make("a").AddComponent<Button>() };
		locked.buttons = new[] { Make("b").AddComponent<Button>() };
		unlocked.buttons[0].interactable = locked.buttons[0].interactable = false;
		Engine.Frame();
		Assert.True(unlocked.buttons[0].interactable);
		Assert.False(locked.buttons[0].interactable);
		unlocked.SetButtonsInteractable();
		locked.SetButtonsInteractable();
		Assert.False(unlocked.buttons[0].interactable);
		Assert.True(locked.buttons[0].interactable);
	}

	[Fact]
	public void Job19_FirstLaunchStartsTheTimeLock()
	{
		// After TimeLock(0), "vrmeme" holds the current hour as a yyyyMMddHH integer, "showed" is
		// unset, landscape-right autorotation is off and the orientation is AutoRotation.
		MainActivity main = TimeLock(0);
		Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMddHH")), PlayerPrefs.GetInt("vrmeme"));
		Assert.False(PlayerPrefs.HasKey("showed"));
		Assert.False(Screen.autorotateToLandscapeRight);
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		main.TimeToUnlock();
		Assert.Equal(1, Engine.Count("ceka se = "));
	}

	[Fact]
	public void Job20_ChooseASceneAndTheBackKeyQuits()
	{
		Start(Gun.Pistol);
		StartScene start = Make("start").AddComponent<StartScene>();
		// StartScrene(3) logs one load of scene 3. Quit stays false through a frame and turns true
		// only once Escape is pressed.
		start.StartScrene(3);
		Assert.Equal(1, Engine.Count("load scene 3"));
		Engine.Frame();
		Assert.False(Engine.Quit);
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void Job21_MoreAppsRateAndPrivacyLinks()
	{
		Start(Gun.Pistol);
		morerate links = Make("links").AddComponent<morerate>();
		// Each of the three calls logs one open url line, and only the rate link carries
		// packageName.
		links.packageName = "com.example.gun";
		links.MoreApps();
		links.RateApp();
		links.OpenLinkPrivacy();
		Assert.Equal(1, Engine.Count("open url market://search?q=pub:Example Studio"));
		Assert.Equal(1, Engine.Count("open url market://details?id=com.example.gun"));
		Assert.Equal(1, Engine.Count("open url https://studio.example/"));
	}

	[Fact]
	public void Job22_TapAPartToPlayItsAnimationForwardAndBack()
	{
		Start(Gun.Pistol);
		GameObject part = Make("cover", 4f, 0f, true);
		WeaponScene.Clips(part, 0.5f, "cover open");
		part.AddComponent<PlaySingleAnim>().ImeAnimacije = "cover open";
		Engine.Frame();
		// Two taps at once start the clip only once; after 0.6 s, past its 0.5 s length, a tap
		// plays it backwards.
		Engine.Tap(part);
		Engine.Tap(part);
		Assert.Equal(1, Engine.Count("plays cover open"));
		Engine.Wait(0.6f);
		Engine.Tap(part);
		Assert.Equal(1, Engine.Count("plays cover open backwards"));
	}

	[Fact]
	public void Job23_ShellSoundsInTurn()
	{
		Start(Gun.Pistol);
		GameObject shells = Make("shells");
		shells.AddComponent<ShellSoundPlayer>();
		Engine.Frame();
		// Three collision messages give shell 1 twice and shell 2 once, as turns starting from
		// shell 1 would: 1, 2, 1.
		for (int i = 0; i < 3; i++)
			shells.SendMessage("OnParticleCollision");
		Assert.Equal(2, Engine.Count("sound sounds/shell 1"));
		Assert.Equal(1, Engine.Count("sound sounds/shell 2"));
	}

	[Fact]
	public void Job24_RevolverHammerDragReadiesItsTrigger()
	{
		Start(Gun.Revolver);
		Animator burence = GameObject.FindGameObjectWithTag("burence").GetComponent<Animator>();
		// Holding the hammer 20 down leaves Z at 20 for the hammer and 340 for the trigger, sets
		// "bure" to 1 and readyToFire, and disables SmithPlayAnim and SmithPreb while held.
		Engine.Touch(scene.smithHammer, TouchPhase.Began);
		Engine.Touch(scene.smithHammer, TouchPhase.Moved, new Vector2(0f, -20f));
		Assert.Equal(20f, Z(scene.smithHammer), 3);
		Assert.Equal(340f, Z(scene.smithTrigger), 3);
		Assert.Equal(1, burence.GetInteger("bure"));
		Assert.True(SmithPreb.readyToFire);
		Assert.False(scene.realBure.GetComponent<SmithPlayAnim>().enabled || scene.smithTrigger.GetComponent<SmithPreb>().enabled);
		Engine.Touch(scene.smithHammer, TouchPhase.Ended);
		Engine.Wait(0.6f);
		Assert.Equal(0f, Z(scene.smithHammer), 3);
		Assert.True(scene.realBure.GetComponent<SmithPlayAnim>().enabled);
		// One trigger tap fires once, resets "bure" to 0, sets canPlay and clears readyToFire.
		Engine.Tap(scene.smithTrigger);
		Assert.Equal(1, Engine.Count("plays SmithHammer"));
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
		Assert.Equal(0, burence.GetInteger("bure"));
		Assert.True(SmithtRep.canPlay && !SmithPreb.readyToFire);
		Engine.Wait(0.5f);
		// The first realBure tap, 0.5 s after the shot, leaves it unlocked. After a second tap and
		// 0.6 s, a third tap locks it, and "bure out" has played backwards once.
		Engine.Tap(scene.realBure);
		Assert.False(SmithPlayAnim.locked);
		Engine.Tap(scene.realBure);
		Engine.Wait(0.6f);
		Engine.Tap(scene.realBure);
		Assert.True(SmithPlayAnim.locked);
		Assert.Equal(1, Engine.Count("plays bure out backwards"));
	}
}
