/*
 * Each particle collision on this object plays a shell sound. The sources alternate between two
 * AudioSources that Start looks up by hierarchy path.
 */
using UnityEngine;

public class ShellSoundPlayer : MonoBehaviour {
	private AudioSource audios;
	private AudioSource audios2;
/// <summary>
/// 1 means the next collision uses the first source, and any other value means the second.
/// </summary>
int menja =1;


	void Start () {
   audios = GameObject.Find("sounds/shell 1").GetComponent<AudioSource>();
	audios2 = GameObject.Find("sounds/shell 2").GetComponent<AudioSource>();
}

		void OnParticleCollision () {
			if(menja == 1)
			{
			audios.PlayOneShot(audios.clip, 1f); 
			menja = 2;
			}
			else
			{
      	   audios2.PlayOneShot(audios2.clip, 1f);
		   menja =1;
			} 
		}
}
