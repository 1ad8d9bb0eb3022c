/*
 * Plays game audio through one AudioSource on a single persistent object. Each playback method
 * swaps that source's clip and restarts it, so only one such clip sounds at a time, while button
 * clicks layer on top instead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SoundManager : MonoBehaviour
{
		[HideInInspector] public AudioSource audio_source;
		public static SoundManager Instance { get; set; }
		public AudioClip first_gameplay_sound, second_gameplay_sound, button_sound_clip,sieren,fire,water,deathsound,blast,watersounds,axe;
		void Awake ()
		{
				// Fetched in Awake so the source exists before Start or any playback call.
				audio_source = GetComponent<AudioSource> ();
		
		}
		void Start ()
		{
				// A later copy destroys itself, so the existing instance and its audio survive
				// scene loads.
				if (Instance != null && Instance != this)
				{
						Destroy (gameObject);
						return;
				}
				Instance = this;
				DontDestroyOnLoad (gameObject);
		}
		public void StartGamePlaySound ()
		{
				// The source comes from Instance, but the clip comes from this object's field.
				Instance.audio_source.clip = first_gameplay_sound;
				Instance.audio_source.Play ();
		}

		public void StartSecondGamePlaySound ()
		{
				Instance.audio_source.clip = second_gameplay_sound;
				Instance.audio_source.Play ();
		}

		public void StopGamePlaySound ()
		{
				Instance.audio_source.Stop ();
		}

		public void ButtonSound ()
		{
				// PlayOneShot leaves the assigned clip untouched, so the click overlaps whatever
				// is playing.
				audio_source.PlayOneShot (button_sound_clip);
		}
		public void sierenplay()
		{
			Instance.audio_source.clip =sieren;
			Instance.audio_source.Play (); 
		}
		public void firenplay()
		{
			Instance.audio_source.clip =fire;
			Instance.audio_source.Play(); 
		}
		public void waterplay()
		{
			Instance.audio_source.clip =water;
			Instance.audio_source.Play();
		}
	  public  void deathvoice()
		{
			Instance.audio_source.clip =deathsound;
			Instance.audio_source.Play();
		}
		public void blastsound()
		{
			Instance.audio_source.clip =blast;
			Instance.audio_source.Play();
		}
		public void watershowersound()
		{
			Instance.audio_source.clip =watersounds;
			Instance.audio_source.Play();
		}
		public void axesound()
		{
			Instance.audio_source.clip =axe;
			Instance.audio_source.Play();
		}

}
