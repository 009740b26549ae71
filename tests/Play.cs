using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty PlayerPrefs store and fails if the stand-in logged an error.</summary>
public abstract class Play : IDisposable
{
	protected WeaponScene scene;

	protected Play()
	{
		Engine.Echo = false;
		PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "weapon-tests.playerprefs");
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A new start of the app on a scene of the gun, with count rounds when given.</summary>
	protected void Start(Gun gun, int count = 0)
	{
		scene = new WeaponScene(gun);
		if (count > 0)
			scene.ok.GetComponent<GlobalTime>().Count = count;
		Engine.Wait(0.5f);
	}

	protected string Label { get { return scene.text.text; } }

	protected static float Z(GameObject go)
	{
		return go.transform.rotation.eulerAngles.z;
	}

	protected static GameObject Make(string name, float x = 0f, float y = 0f, bool collider = false)
	{
		return WeaponScene.Make(name, null, x, y, "Untagged", collider);
	}

	/// <summary>A WeaponController of the gun, started.</summary>
	protected static WeaponController Attachments()
	{
		WeaponController weapon = Make("weapon").AddComponent<WeaponController>();
		weapon.ImePuske = "gun";
		weapon.special = "gun special";
		weapon.item1 = Make("item1");
		weapon.item3 = Make("item3");
		weapon.item4 = Make("item4");
		weapon.item5 = Make("item5");
		weapon.itemS = Make("silencer");
		weapon.iron1 = Make("iron1");
		weapon.iron2 = Make("iron2");
		weapon.endPos1 = weapon.endPos3 = weapon.endPos4 = weapon.endPos5 = new Vector3(0f, 1f, 0f);
		weapon.endPosS = new Vector3(0f, 2f, 0f);
		Engine.Frame();
		return weapon;
	}

	/// <summary>A Launcher with its trigger, ammo, shell and explosion, started.</summary>
	protected static Launcher StartLauncher()
	{
		GameObject body = Make("launcher", 4f, 0f, true);
		Launcher launcher = body.AddComponent<Launcher>();
		launcher.okidac = Make("okidac", 4f, -2f, true);
		launcher.AmmunitionColider = Make("ammo", 4f, 2f, true);
		WeaponScene.Clips(launcher.AmmunitionColider, 0.5f, "AmmoShowLauncher");
		launcher.point = Make("point", 6f, 0f).transform;
		launcher.shellPrefab = Make("shell", 10f, 10f).transform;
		WeaponScene.Clips(launcher.shellPrefab.gameObject, 1f, "launcherAmmoIn");
		launcher.particleSystemExplode = new[] { Make("explode").AddComponent<ParticleSystem>() };
		Engine.Frame();
		return launcher;
	}

	/// <summary>A MainActivity of 48 hours, started; a first launch hoursAgo hours back is stored first, when given.</summary>
	protected MainActivity TimeLock(int hoursAgo)
	{
		if (hoursAgo > 0)
			PlayerPrefs.SetInt("vrmeme", int.Parse(DateTime.Now.AddHours(-hoursAgo).ToString("yyyyMMddHH")));
		Start(Gun.Pistol);
		MainActivity main = Make("main").AddComponent<MainActivity>();
		main.hours = 48;
		Engine.Frame();
		return main;
	}
}
