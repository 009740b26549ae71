/*
 * Quits the app on Escape, and loads a scene by its build index when requested.
 */
using UnityEngine;

[System.Serializable]
public class StartScene : MonoBehaviour
{
	 public void Update()
	 {
		if(Input.GetKeyDown(KeyCode.Escape))
			 Application.Quit();
	 }
	 
	 public void StartScrene(int count)
	 {
		Application.LoadLevel(count);	
	 }
}
