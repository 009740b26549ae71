/*
 * Opens store and web pages from UI calls: a publisher search, this app's store page built from
 * packageName, and a privacy page.
 */
using UnityEngine;
[System.Serializable]
public class morerate : MonoBehaviour
{
	public string DeveloperName;
	public string packageName;
	public virtual void MoreApps()
	{
		Application.OpenURL("market://search?q=pub:Example Studio");
	}
	public virtual void RateApp()
	{
		Application.OpenURL("market://details?id=" + packageName);
	}
	public virtual void OpenLinkPrivacy()
	{
		Application.OpenURL("https://studio.example/");
	}
}
