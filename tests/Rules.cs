/*
 * These tests build a weapon scene through Play, then drive it with simulated touches, taps, drags
 * and timed waits. They check the ammo label, counts of logged sounds, particles and animations,
 * and flags such as Prebacaj.readyToFire and Repertir.lockedTouch. Those flags are static and
 * outlive a scene, so the tests rely on running one at a time. Inside a test, Start may be called
 * again: it builds a fresh scene but keeps the PlayerPrefs written so far.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules : Play
{
	/// <summary>
	/// The test steps the two-position selector through its modes. The first switch must give
	/// modeOfFire 1, a horizontalLimit of 1 and the lever at 0.5. In that mode a hold and a rack
	/// leave the label at x 9 and log two "no ammo" sounds. The second switch gives mode 3, and a
	/// one-second hold then drops the label from x 9 to x 2.
	/// </summary>
	[Fact]
	public void FireModesSafeSingleAndAutomaticOnATwoPositionSelector()
	{
		Start(Gun.Rifle);
		GameObject lever = Make("rate", 4f, 0f, true);
		FireRate rate = lever.AddComponent<FireRate>();
		rate.numberOfPos = 2;
		// Starts the selector at mode 3, so the first SetMode call is expected to move it to mode
		// 1.
		rate.setMode = 3;
		rate.isNotRotateType = true;
		rate.VrednostTranslatePosX = 0.5f;
		rate.sprite = new[] { new Sprite(), new Sprite() };
		Engine.Frame();
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Hold(1f);
		Assert.Equal("x 9", Label);
		rate.SetMode();
		Engine.Wait(0.3f);
		Assert.Equal(1, Prebacaj.modeOfFire);
		Assert.Equal(1f, Repertir.horizontalLimit);
		Assert.Equal(0.5f, lever.transform.localPosition.y);
		Hold(0.5f);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.Equal("x 9", Label);
		Assert.Equal(2, Engine.Count("sound sounds/no ammo"));
		rate.SetMode();
		Engine.Wait(0.3f);
		Assert.Equal(3, Prebacaj.modeOfFire);
		Assert.Equal(2f, Repertir.horizontalLimit);
		Assert.Equal(0f, lever.transform.localPosition.y);
		Hold(1f);
		Assert.Equal("x 2", Label);
	}

	/// <summary>A finger held on the trigger for the given seconds.</summary>
	void Hold(float seconds)
	{
		// The loop ends only if each Engine.Touch moves Time.time forward. The closing Wait lets
		// the release settle before the next assertion.
		Engine.Touch(scene.ok, TouchPhase.Began);
		float end = Time.time + seconds;
		while (Time.time < end)
			Engine.Touch(scene.ok, TouchPhase.Stationary);
		Engine.Touch(scene.ok, TouchPhase.Ended);
		Engine.Wait(0.5f);
	}

	/// <summary>
	/// The two FireClick calls are one frame apart, so the second lands inside the cooldown. Only
	/// one shot should count: the label goes from five rounds to x 4 with a single fire sound.
	/// </summary>
	[Fact]
	public void CooldownHoldsBackAShotTooSoon()
	{
		Start(Gun.Revolver);
		scene.prebacaj.FireClick();
		Engine.Frame();
		scene.prebacaj.FireClick();
		Engine.Wait(0.5f);
		Assert.Equal("x 4", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
	}

	[Fact]
	public void LastRoundLocksThePistolSlideOpenUntilRacked()
	{
		// With 2 rounds and three taps, the test expects two shots, then one "no ammo" click. The
		// slide stays open and the chamber empty until a backward drag racks it, after which one
		// more tap brings the label from x 2 to x 1.
		Start(Gun.Pistol, 2);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		for (int i = 0; i < 3; i++)
		{
			Engine.Tap(scene.ok);
			Engine.Wait(0.5f);
		}
		Assert.Equal("x 0", Label);
		Assert.Equal(2, Engine.Count("sound sounds/fire"));
		Assert.Equal(1, Engine.Count("sound sounds/no ammo"));
		Assert.True(scene.prebacaj.pistol.IsAtLastPosition);
		Assert.NotEqual(0f, scene.rep.transform.localPosition.x);
		Assert.False(Prebacaj.readyToFire || scene.bullet.activeSelf || scene.bulletIn.activeSelf);
		// The reload button is pressed twice with a second between presses, so that the magazine
		// goes out and then back in.
		scene.reloadButton.onClick.Invoke();
		Engine.Wait(1f);
		scene.reloadButton.onClick.Invoke();
		Engine.Wait(1f);
		Assert.Equal("x 2", Label);
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.False(scene.prebacaj.pistol.IsAtLastPosition);
		Assert.Equal(0f, scene.rep.transform.localPosition.x);
		Assert.True(Prebacaj.readyToFire);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal("x 1", Label);
	}

	/// <summary>
	/// The test empties a one-round pistol seven times and counts ads after each. The expected
	/// count is 0 for emptyings 1 and 2, then 1 for 3 through 6, and 2 at 7: the first ad comes on
	/// the third emptying and the next one four emptyings later.
	/// </summary>
	[Fact]
	public void InterstitialOnTheThirdEmptyingThenEveryFourth()
	{
		Start(Gun.Pistol, 1);
		for (int emptied = 1; emptied <= 7; emptied++)
		{
			scene.repertir.ClickDetectTarget();
			Engine.Wait(0.5f);
			Engine.Tap(scene.ok);
			Engine.Wait(0.5f);
			Assert.Equal("x 0", Label);
			Assert.Equal(emptied < 3 ? 0 : emptied < 7 ? 1 : 2, Engine.Count("interstitial ad would show"));
			scene.reloadButton.onClick.Invoke();
			Engine.Wait(0.7f);
			scene.reloadButton.onClick.Invoke();
			Engine.Wait(0.7f);
		}
	}

	/// <summary>
	/// On the shotgun, a shot must not lower the label. After one shot it still reads x 10, and a
	/// second tap does not fire because readyToFire is cleared. The pump drops the count to x 9,
	/// ejects one shell and chambers again.
	/// </summary>
	[Fact]
	public void ShotgunCountsOnThePumpNotTheShot()
	{
		Start(Gun.Shotgun);
		Pump();
		Assert.True(Prebacaj.readyToFire);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal("x 10", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
		Assert.False(Prebacaj.readyToFire);
		Pump();
		Assert.Equal("x 9", Label);
		Assert.Equal(1, Engine.Count("particles eject shell"));
		Assert.True(Prebacaj.readyToFire && scene.bullet.activeSelf);
	}

	/// <summary>The pump drawn back and pushed forward by one finger.</summary>
	void Pump()
	{
		Engine.Touch(scene.rep, TouchPhase.Began);
		// Three moves of -30 draw the pump back, then three of +30 push it forward, all in one
		// touch.
		for (int i = 0; i < 6; i++)
			Engine.Touch(scene.rep, TouchPhase.Moved, new Vector2(i < 3 ? -30f : 30f, 0f));
		Engine.Touch(scene.rep, TouchPhase.Ended);
		Engine.Wait(0.5f);
	}

	/// <summary>
	/// The magazine is pulled with no round chambered, so the label shows x 0. Racking then
	/// chambers nothing, but the hammer still cocks to 30. A trigger tap drops the hammer to 0 with
	/// a "no ammo" click and no shot. Tapping the magazine again reinserts it at x 10 and plays its
	/// animation backwards once.
	/// </summary>
	[Fact]
	public void MagazineOutWithoutAChamberedRoundLeavesNone()
	{
		Start(Gun.Pistol);
		GameObject magBullet = GameObject.FindGameObjectWithTag("magazin bullet");
		Engine.Tap(scene.magazine);
		Engine.Wait(0.2f);
		Engine.Tap(scene.magazine);
		Engine.Wait(0.8f);
		Assert.Equal("x 0", Label);
		Assert.True(Repertir.outMagazin);
		Assert.False(magBullet.activeSelf);
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.False(Prebacaj.readyToFire);
		Assert.Equal(30f, Z(scene.hammer), 3);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal(0f, Z(scene.hammer), 3);
		Assert.Equal(1, Engine.Count("sound sounds/no ammo"));
		Assert.Equal(0, Engine.Count("sound sounds/fire"));
		Engine.Tap(scene.magazine);
		Engine.Wait(1f);
		Assert.Equal("x 10", Label);
		Assert.True(magBullet.activeSelf);
		Assert.Equal(1, Engine.Count("plays gunSanzerOut backwards"));
	}

	/// <summary>
	/// Each part turned off stores a new value under the "gun" key, and the test pins each value.
	/// After the next Start, a fresh WeaponController must read the stored value and keep the iron
	/// sights unrotated.
	/// </summary>
	[Fact]
	public void APartTurnedOffStaysOffAtTheNextStart()
	{
		Start(Gun.Pistol);
		WeaponController weapon = Attachments();
		weapon.ObjectThree();
		weapon.DiableItem3();
		Assert.Equal(6, PlayerPrefs.GetInt("gun"));
		weapon.ObjectFour();
		weapon.DiableItem4();
		Assert.Equal(8, PlayerPrefs.GetInt("gun"));
		weapon.IronRotate();
		weapon.DiableItemIron();
		Assert.Equal(132, PlayerPrefs.GetInt("gun"));
		Start(Gun.Pistol);
		weapon = Attachments();
		Engine.Wait(0.5f);
		Assert.False(weapon.IsIronRotated);
		Assert.Equal(0f, Z(weapon.iron1));
	}

	/// <summary>
	/// A first launch 30 hours back spans a day end but is short of 48 hours, so no "showed" key is
	/// written. At 49 hours back the key is written. DeleteAll between the two runs clears the
	/// first stored time.
	/// </summary>
	[Fact]
	public void TimeLockOpensOnlyOnceItsHoursHavePassedAcrossDayEnds()
	{
		TimeLock(30);
		Assert.False(PlayerPrefs.HasKey("showed"));
		PlayerPrefs.DeleteAll();
		TimeLock(49);
		Assert.True(PlayerPrefs.HasKey("showed"));
	}

	/// <summary>
	/// A drag of -10 is too short: the hammer springs back to 0 and the gun is not ready. A drag of
	/// -30 cocks it, and readyToFire is checked at once, with no wait.
	/// </summary>
	[Fact]
	public void SpecialHammerLetGoShortSpringsBackAndCocksAgain()
	{
		Start(Gun.Special);
		Engine.Drag(scene.rep, new Vector2(0f, -10f), 1);
		Engine.Wait(0.5f);
		Assert.Equal(0f, Z(scene.rep), 3);
		Assert.False(Prebacaj.readyToFire);
		Engine.Drag(scene.rep, new Vector2(0f, -30f), 1);
		Assert.True(Prebacaj.readyToFire);
	}

	/// <summary>
	/// With a round chambered and the magazine out, the label reads x 1. Racking throws that round
	/// out, giving x 0, so the trigger only clicks.
	/// </summary>
	[Fact]
	public void MagazineOutADraggedSlideThrowsOutTheChamberedRound()
	{
		Start(Gun.Pistol);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Engine.Tap(scene.magazine);
		Engine.Wait(1f);
		Assert.Equal("x 1", Label);
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.Equal("x 0", Label);
		Assert.False(Prebacaj.readyToFire);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal(0, Engine.Count("sound sounds/fire"));
		Assert.Equal(1, Engine.Count("sound sounds/no ammo"));
	}

	[Fact]
	public void TimeLockLogsTheHoursLeft()
	{
		MainActivity main = TimeLock(5);
		main.TimeToUnlock();
		Assert.EndsWith("ceka se = 43", Engine.Log[Engine.Log.Count - 1]);
	}

	[Fact]
	public void RevolverReloadShowsTheCylinderImageAgain()
	{
		Start(Gun.Revolver);
		// Each cylinder image is looked up right after its shot. After five shots all five are
		// hidden, and EjectBarrell must show them again with the label back at x 5.
		SpriteRenderer[] image = new SpriteRenderer[5];
		for (int i = 0; i < 5; i++)
		{
			scene.prebacaj.FireClick();
			Engine.Wait(0.5f);
			image[i] = GameObject.Find("BurenceImage/bullet" + (i + 1)).GetComponent<SpriteRenderer>();
		}
		Assert.All(image, r => Assert.False(r.enabled));
		scene.prebacaj.EjectBarrell();
		Engine.Wait(3f);
		Assert.Equal("x 5", Label);
		Assert.All(image, r => Assert.True(r.enabled));
	}

	/// <summary>
	/// The sequence is a tap, then the button, which gives a hammer angle of 20. A short drag still
	/// lets the button cock to 20 without turning the trigger. A full drag of -30 holds the hammer
	/// at 30 and locks touch. The next tap fires, giving x 3, and the hammer returns to 0.
	/// </summary>
	[Fact]
	public void RevolverHammerStaysCockedOnAFullDragAndTheButtonCocksItAfterAnyTouch()
	{
		Start(Gun.Revolver);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.Equal(20f, Z(scene.rep), 3);
		Engine.Drag(scene.rep, new Vector2(0f, -10f), 1);
		Engine.Wait(0.5f);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Assert.Equal(20f, Z(scene.rep), 3);
		Assert.Equal(0f, Z(scene.ok), 3);
		Engine.Drag(scene.rep, new Vector2(0f, -30f), 1);
		Engine.Wait(0.5f);
		Assert.Equal(30f, Z(scene.rep), 3);
		Assert.True(Repertir.lockedTouch);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal("x 3", Label);
		Assert.Equal(0f, Z(scene.rep), 3);
	}

	/// <summary>
	/// The ammo, the body and then the trigger are tapped. Over 3.5 seconds the launcher must fire,
	/// explode and show its ammo exactly once each.
	/// </summary>
	[Fact]
	public void LauncherFiresOneLoadOnce()
	{
		Start(Gun.Pistol);
		Launcher launcher = StartLauncher();
		Engine.Tap(launcher.AmmunitionColider);
		Engine.Wait(0.5f);
		Engine.Tap(launcher.gameObject);
		Engine.Tap(launcher.okidac);
		Engine.Wait(3.5f);
		Assert.Equal(1, Engine.Count("plays LauncherFire"));
		Assert.Equal(1, Engine.Count("particles explode"));
		Assert.Equal(1, Engine.Count("plays AmmoShowLauncher"));
	}

	[Fact]
	public void SpecialGunFiresOncePerCockInAutomaticMode()
	{
		Start(Gun.Special);
		// The mode is set directly to automatic. A cocked special gun must still fire only one
		// shot per cock.
		Prebacaj.modeOfFire = 3;
		Engine.Drag(scene.rep, new Vector2(0f, -30f), 1);
		scene.prebacaj.FireClick();
		Engine.Wait(0.5f);
		Assert.Equal("x 1", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
	}

	/// <summary>
	/// Tapping the body and then the shell loads one round, giving x 1. A full reload gives x 2.
	/// Opening and closing the gun by hand afterwards must not change the count, and "cev close"
	/// plays twice in all.
	/// </summary>
	[Fact]
	public void SpecialGunFullReloadLoadsAShellEjectedByHand()
	{
		Start(Gun.Special);
		SpecialGun gun = scene.special;
		Engine.Tap(gun.gameObject);
		Engine.Tap(gun.bullet1);
		Engine.Wait(1.1f);
		Assert.Equal("x 1", Label);
		scene.reloadButton.onClick.Invoke();
		Engine.Wait(5f);
		Assert.Equal("x 2", Label);
		Engine.Tap(gun.gameObject);
		Engine.Wait(1f);
		Engine.Tap(gun.gameObject);
		Engine.Wait(3f);
		Assert.Equal("x 2", Label);
		Assert.Equal(2, Engine.Count("plays cev close"));
	}

	[Fact]
	public void RevolverWithoutAHammerFiresByTouch()
	{
		// The scene is built directly instead of through Start, so that withHammer is set before
		// the first half-second of frames runs.
		scene = new WeaponScene(Gun.Revolver);
		scene.prebacaj.revolver.withHammer = false;
		Engine.Wait(0.5f);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.Equal("x 4", Label);
		Assert.Equal(1, Engine.Count("sound sounds/fire"));
	}

	[Fact]
	public void AHammerPulledFullyBackStaysCockedAtAnyCockingAngle()
	{
		Start(Gun.Pistol);
		// A cocking angle of 20 replaces the default. A full drag must still leave the pistol
		// cocked with its hammer at 20, and the revolver with touch locked.
		scene.repertir.HammerRotation = 20f;
		Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
		Engine.Wait(0.5f);
		Assert.True(Prebacaj.nategnut);
		Assert.Equal(20f, Z(scene.hammer), 3);
		Start(Gun.Revolver);
		scene.repertir.HammerRotation = 20f;
		Engine.Drag(scene.rep, new Vector2(0f, -30f), 1);
		Engine.Wait(0.5f);
		Assert.True(Repertir.lockedTouch);
	}

	[Fact]
	public void ASlideHeldOpenFollowsTheDragFromWhereItStands()
	{
		// The scene is built directly so the slide can be placed at x 1 before any frame runs.
		// After the last round, the slide is held open at 0.9. A -3 move is then expected to carry
		// it from 0.9 to 0.8, rather than jumping to a fixed position.
		scene = new WeaponScene(Gun.Pistol);
		scene.ok.GetComponent<GlobalTime>().Count = 1;
		scene.rep.transform.localPosition = new Vector3(1f, 3f, 0f);
		Engine.Wait(0.5f);
		scene.repertir.ClickDetectTarget();
		Engine.Wait(0.5f);
		Engine.Tap(scene.ok);
		Engine.Wait(0.5f);
		Assert.True(scene.prebacaj.pistol.IsAtLastPosition);
		Assert.Equal(0.9f, scene.rep.transform.localPosition.x, 3);
		Engine.Touch(scene.rep, TouchPhase.Began);
		Engine.Touch(scene.rep, TouchPhase.Moved, new Vector2(-3f, 0f));
		Assert.Equal(0.8f, scene.rep.transform.localPosition.x, 3);
	}
}
