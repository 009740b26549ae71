// Builds a weapon scene in code, in place of the game's scene file: the objects, names, tags and
// components that the scripts look up, as the engine would load them. Clips, sounds and sprites are
// blank placeholders. Components are added in the order the scripts' Start methods need.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks which parts the constructor builds and which script flags it sets. Revolver and Special
/// get a rotating "hammer" in place of the sliding rep. Pistol and Rifle get a magazine, and
/// Revolver and Special get the extra parts of BuildRevolver and BuildSpecial.
/// </summary>
public enum Gun { Pistol, Rifle, Shotgun, Revolver, Special }

public class WeaponScene
{
	/// <summary>
	/// Prefix of clip names built below, such as "gun fire", "gun reload" and "gunSanzerOut". It is
	/// also given to Prebacaj.ImePuske.
	/// </summary>
	public const string ImePuske = "gun";
	public GameObject ok, rep, hammer, magazine, bullet, bulletIn, parts, pivot, canvas, status, menu;
	public Prebacaj prebacaj;
	public Repertir repertir;
	public Reload reload;
	public Text text;
	public Button reloadButton, optionsButton, buildButton;
	public Slider slider;
	public Toggle ammo, screen, smoke, vibrate, shake;
	public GameObject burenceImage, smithHammer, smithTrigger, realBure;
	public SpecialGun special;

	// The scripts' static fields and their values before any script has run.
	static readonly FieldInfo[] statics = typeof(Prebacaj).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
	/// <summary>
	/// These values are read when the class is first used, before any script has run. Literal and
	/// readonly fields are left out.
	/// </summary>
	static readonly object[] firstValues = statics.Select(f => f.GetValue(null)).ToArray();

	/// <summary>A new start of the app on a new scene: the scripts' static state is as at launch, saved values stay.</summary>
	public WeaponScene(Gun gun)
	{
		// Statics are written back first, then Engine.Reset empties the objects, log and clock.
		// The objects made below are then the whole scene, and the PlayerPrefs file is left as it
		// was, so saved options come back.
		for (int i = 0; i < statics.Length; i++)
			statics[i].SetValue(null, firstValues[i]);
		Engine.Reset();

		// The camera sits at z -10. Engine.Touch subtracts its position and ScreenPointToRay adds
		// it back, so a tap on ok at (0,-3) becomes a ray from (0,-3,-10) along +z. That ray hits
		// ok's unit box at distance 9.5.
		GameObject camera = Make("Main Camera", null, 0f, 0f, "MainCamera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		Clips(camera, 1f, "LauncherFire");
		// This camera is untagged, so Camera.main, which needs the MainCamera tag, still returns
		// the camera above.
		Make("camera options").AddComponent<Camera>().transform.position = camera.transform.position;

		GameObject sounds = Make("sounds");
		// Each sound is a child of "sounds", so scripts can reach it by path, as SmithPreb does
		// with "sounds/fire".
		foreach (string s in new[] { "fire", "no ammo", "fire silence", "rep pull", "rep release", "hammer", "mag in", "mag out", "rate of fire", "shell 1", "shell 2" })
			Make(s, sounds).AddComponent<AudioSource>().clip = new AudioClip();
		GameObject flash = Make("muzzle flash", null, 0f, 4f);
		Make("smoke", flash).AddComponent<ParticleSystem>();
		Make("flash", flash).AddComponent<ParticleSystem>();
		Make("eject shell", null, 0f, 0f, "eject shell").AddComponent<ParticleSystem>();
		Make("eject bullet", null, 0f, 0f, "eject bullet").AddComponent<ParticleSystem>();
		Make("magazin bullet", null, 0f, 0f, "magazin bullet");

		canvas = Make("Canvas");
		status = Make("status", canvas);
		text = Make("Text", status, 0f, 0f, "text").AddComponent<Text>();
		bulletIn = Make("bullet_in", status);
		reloadButton = Make("button reload", status).AddComponent<Button>();
		Make("rate status", Make("rate button", status)).AddComponent<Image>();
		Make("zoom", Make("zoom button", status)).AddComponent<Text>().text = "+";
		menu = Make("menu", canvas);
		slider = Make("slider", menu).AddComponent<Slider>();
		slider.minValue = 1f;
		slider.maxValue = 3f;
		ammo = Make("Unlimited", menu).AddComponent<Toggle>();
		screen = Make("Screen Rotation", menu).AddComponent<Toggle>();
		smoke = Make("Smoke", menu).AddComponent<Toggle>();
		vibrate = Make("Vibration", menu).AddComponent<Toggle>();
		shake = Make("Shake", menu).AddComponent<Toggle>();
		optionsButton = Make("options", menu, 0f, 0f, "button options").AddComponent<Button>();
		buildButton = Make("build", menu, 0f, 0f, "button build").AddComponent<Button>();

		parts = Make("parts");
		pivot = Make("pivot", parts);
		// Both calls fill one Animation on parts, because Clips reuses it. "gun fire" and
		// "SmithHammer" last 0.2 s and "gun reload" lasts 1 s.
		Clips(parts, 0.2f, ImePuske + " fire", "SmithHammer");
		Clips(parts, 1f, ImePuske + " reload");
		bullet = Make("bullet", null, 0f, 2f, "bullet");
		bullet.AddComponent<MeshRenderer>();

		bool rotating = gun == Gun.Revolver || gun == Gun.Special;
		// Either way the object is tagged "rep" and has a box collider. The sliding rep sits at
		// (0,3) and the rotating hammer at (3,3).
		rep = Make(rotating ? "hammer" : "rep", null, rotating ? 3f : 0f, 3f, "rep", true);
		if (!rotating)
			rep.GetComponent<BoxCollider>().size = new Vector3(6f, 1f, 1f);
		repertir = rep.AddComponent<Repertir>();
		repertir.horizontalLimitSet = 2f;
		repertir.isShotgun = gun == Gun.Shotgun;
		repertir.isRevolver = gun == Gun.Revolver;
		repertir.isSpecial = gun == Gun.Special;
		if (gun == Gun.Pistol)
			hammer = Make("hammer", null, 3f, 1f, "hammer");

		// The trigger gets a unit box at (0,-3). Engine.Frame calls Start in the order behaviours
		// were added, so the order of the AddComponent calls here matters.
		ok = Make("ok", null, 0f, -3f, "ok", true);
		prebacaj = ok.AddComponent<Prebacaj>();
		prebacaj.ImePuske = ImePuske;
		prebacaj.SetModeOfFire = 2;
		prebacaj.recoilValue = 0.3f;
		prebacaj.pomerajSmoke = 0.5f;
		prebacaj.MovableRep = rep.transform;
		prebacaj.bullet = prebacaj.BulletPrefab = bullet;
		prebacaj.isPistol = gun == Gun.Pistol;
		prebacaj.isShotgun = gun == Gun.Shotgun;
		prebacaj.isRifle = gun == Gun.Rifle;
		prebacaj.pistol.withHammer = gun == Gun.Pistol;
		prebacaj.revolver.isRevolver = prebacaj.revolver.withHammer = prebacaj.revolver.RotationImage = gun == Gun.Revolver;
		prebacaj.specialGun.isSpecial = gun == Gun.Special;
		// Count is 5 for the revolver, 2 for the special gun and 10 otherwise.
		ok.AddComponent<GlobalTime>().Count = gun == Gun.Revolver ? 5 : gun == Gun.Special ? 2 : 10;
		ok.AddComponent<rotateOk>();
		ok.AddComponent<InterstitialAds>();

		if (gun == Gun.Pistol || gun == Gun.Rifle)
		{
			// The magazine's box at (-4,-3) lies clear of ok's box at (0,-3).
			magazine = Make("magazine", null, -4f, -3f, "magazin", true);
			reload = magazine.AddComponent<Reload>();
			reload.setttings.MainObject = reloadButton.gameObject;
			reload.setttings.rotate = true;
			reload.setttings.animationValue = 90f;
			// Both events pairs go on the "SanzerOut" clip; "SanzerIn" gets none. Played forwards,
			// Advance sends events with from < time <= to, so PlaySoundOut and CheckForCount fire
			// when time reaches 0.5, and the time-0 pair never fires. Played backwards from 0.5,
			// only events below the start fire, so PlaySoundIn and SetActive fire on reaching 0.
			AnimationClip clip = Clips(magazine, 0.5f, ImePuske + "SanzerOut", ImePuske + "SanzerIn")[ImePuske + "SanzerOut"].clip;
			foreach (string e in new[] { "PlaySoundOut", "CheckForCount" })
				clip.AddEvent(new AnimationEvent { time = clip.length, functionName = e });
			foreach (string e in new[] { "PlaySoundIn", "SetActive" })
				clip.AddEvent(new AnimationEvent { time = 0f, functionName = e });
		}
		if (gun == Gun.Revolver)
			BuildRevolver();
		if (gun == Gun.Special)
			BuildSpecial();
	}

	/// <summary>
	/// SmithPreb finds the "bure" Animator by its "burence" tag, and SmithtRep is handed the same
	/// Animator. revolverBullets gets five slots but is not filled here.
	/// </summary>
	void BuildRevolver()
	{
		Make("lrc1_bure", pivot).AddComponent<Animator>();
		Animator burence = Make("bure", null, 0f, 0f, "burence").AddComponent<Animator>();
		burenceImage = Make("BurenceImage", null, 4f, -3f);
		prebacaj.revolver.revolverBullets = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			Make("bullet" + (i + 1), burenceImage).AddComponent<SpriteRenderer>();
			Make("revbullet" + i, null, 0f, 0f, "revbullet" + i).AddComponent<SpriteRenderer>();
		}
		SmithBureRotate rotate = burenceImage.AddComponent<SmithBureRotate>();

		// RealBure, the trigger and the hammer share x -3 at heights 0, -3 and 3 with unit boxes.
		// Each is a separate touch target.
		realBure = Make("RealBure", null, -3f, 0f, "Untagged", true);
		Clips(realBure, 0.5f, "bure out");
		realBure.AddComponent<SmithPlayAnim>().ImeAnimacije = "bure out";
		smithTrigger = Make("smith trigger", null, -3f, -3f, "Untagged", true);
		smithTrigger.AddComponent<SmithPreb>();
		smithHammer = Make("smith hammer", null, -3f, 3f, "Untagged", true);
		SmithtRep smith = smithHammer.AddComponent<SmithtRep>();
		smith.targetItem = smithHammer;
		smith.burenceAnimator = burence;
		// from and fromOk are one unrotated transform. to is turned +30 degrees about z and toOk
		// -30.
		smith.from = smith.fromOk = Make("from").transform;
		smith.to = Make("to").transform;
		smith.to.rotation = Quaternion.Euler(0f, 0f, 30f);
		smith.toOk = Make("to ok").transform;
		smith.toOk.rotation = Quaternion.Euler(0f, 0f, -30f);
		// Both fields hold the revolver's trigger object, not the gun's ok object.
		smith.ok = smith.okCollider = smithTrigger;
		smith.parts = parts;
		smith.RealBure = realBure;
		smith.bureImage = burenceImage;
		smith.rotate = rotate;
	}

	void BuildSpecial()
	{
		GameObject cev = Make("cev", null, 0f, 0f, "Untagged", true);
		Clips(cev, 0.5f, "cev open", "cev close");
		special = cev.AddComponent<SpecialGun>();
		special.shell1 = Make("shell1");
		special.shell2 = Make("shell2");
		// Each pellet is one object shared by SpecialGun and Prebacaj's specialGun, so both
		// scripts see the same renderer.
		special.pellet1 = prebacaj.specialGun.FirstBullet = Make("pellet1");
		special.pellet2 = prebacaj.specialGun.SecondBullet = Make("pellet2");
		special.pellet1.AddComponent<MeshRenderer>();
		special.pellet2.AddComponent<MeshRenderer>();
		special.bullet1 = Make("bullet1", null, -2f, 0f, "Untagged", true);
		special.bullet2 = Make("bullet2", null, 2f, 0f, "Untagged", true);
		// Each side bullet gets three 0.3 s clips on its own Animation.
		Clips(special.bullet1, 0.3f, "bullet1 eject", "bullet1 load", "bullet1 in");
		Clips(special.bullet2, 0.3f, "bullet2 eject", "bullet2 load", "bullet2 in");
	}

	/// <summary>A new object under the parent, at a local x and y; a tag and a unit box collider as asked.</summary>
	public static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = "Untagged", bool collider = false)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		// Position is set after parenting, so x and y are local. An object made under pivot at
		// (0,0) sits where pivot is.
		go.transform.localPosition = new Vector3(x, y, 0f);
		if (collider)
			go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>Blank clips of one length on the object's Animation.</summary>
	public static Animation Clips(GameObject go, float length, params string[] names)
	{
		// An existing Animation is reused, so repeated calls add to one component. A name already
		// present is replaced, and each name gets its own new clip.
		Animation anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string name in names)
			anim.AddClip(new AnimationClip { length = length }, name);
		return anim;
	}
}
