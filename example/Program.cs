// The example: plays the engine's part for one short session with a pistol, on a scene built in
// code (WeaponScene), through the engine stand-in's frame loop, with touches and button clicks as a
// player would give them. Saved options (PlayerPrefs) are restored on the next run.
using System;
using UnityEngine;

WeaponScene scene = new WeaponScene(Gun.Pistol);
Engine.Frames(2);
Step("start, vibration " + (scene.vibrate.isOn ? "on (restored)" : "off"));

Engine.Drag(scene.rep, new Vector2(-30f, 0f), 3);
Engine.Wait(0.5f);
Step("slide racked by drag");

for (int i = 1; i <= 3; i++)
{
	Engine.Tap(scene.ok);
	Engine.Wait(0.5f);
	Step("gun touched, shot " + i);
}

scene.reloadButton.onClick.Invoke();
Engine.Wait(1f);
Step("magazine out");
scene.reloadButton.onClick.Invoke();
Engine.Wait(1f);
Step("magazine in");

scene.vibrate.isOn = true;
scene.prebacaj.SetOptionVibrate();
Step("vibration switched on and saved for the next run");
Console.WriteLine("errors logged: " + Engine.Errors);
return Engine.Errors == 0 ? 0 : 1;

void Step(string what)
{
	Console.WriteLine("== " + what + ": " + scene.text.text);
}
