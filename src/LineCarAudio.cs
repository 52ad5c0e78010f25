/*
 * Plays a looping engine sound whose pitch follows the revs of the LineCarControl on the same
 * object. Chanage lowers the volume for 0.3 seconds and must be run as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class LineCarAudio : MonoBehaviour {

	public AudioClip m_AudioClip;
	private LineCarControl lineCarControl;
	public AudioSource source;

	public float pitchMultiplier = 1f;
	public float pitchMin = 1f;
	public float pitchMax = 2f;
	public float highPitchMultiplier = 0.25f;
	public float maxRolloffDistance = 500;
	public float dopplerLevel = 1;
	public bool useDoppler = true;

	private float pitch;
	public float p;
	void Awake () {
		lineCarControl = GetComponent<LineCarControl>();
		SetUpEngineAudioSource(m_AudioClip);
	}

	void Update () {
		// The pitch is capped at pitchMax. At pitch 2 with the default values, the source gets
		// 2*1*0.25+p, which is 0.5+p.
		pitch = LineCarControl.ULerp(pitchMin, pitchMax, lineCarControl.Revs);
		pitch = Mathf.Min(pitchMax, pitch);
		source.pitch = pitch*pitchMultiplier*highPitchMultiplier+p;
	}


	private void SetUpEngineAudioSource(AudioClip clip)
	{
		source.clip = clip;
		source.volume = 1;
		source.loop = true;
		// Playback starts at a random point in the clip, so the clip must not be null.
		source.time = Random.Range(0f, clip.length);
		source.Play();
		source.minDistance = 5;
		source.maxDistance = maxRolloffDistance;
		source.dopplerLevel = 0;
		source.mute = PreviewLabs.PlayerPrefs.GetBool("Mute");
	}




	public IEnumerator Chanage()
	{
		source.volume = 0.7f;
		yield return new WaitForSeconds(0.3f);
		source.volume = 1;

	}



}
