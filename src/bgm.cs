/*
 * Plays bgmList[mode], looped, on this object's AudioSource; scene supplies five clips.
 */
using UnityEngine;

public class bgm : MonoBehaviour {
	public AudioClip[] bgmList;

	public void setBgm(int mode){
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = bgmList [mode];
		source.loop = true;
		source.Play ();
	}
}
