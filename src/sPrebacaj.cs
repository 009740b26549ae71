using UnityEngine;


/// <summary>
/// Start and Update are empty, so this component does nothing each frame.
/// </summary>
[System.Serializable]
public class sPrebacaj : MonoBehaviour
{
	 // Use this for initialization
	 public void Start() 
	 {
		
	 }
	
	 // Update is called once per frame
	 public void Update()
	 {	
		
	 }
}
