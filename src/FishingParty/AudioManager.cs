/*
 * Plays the game's sounds from a scene-wide singleton. The login and game background tracks swap
 * with a fade, while the button, draw and shoot effects play at once. A switching call starts a
 * Play_ fade-in on the wanted track and a Stop_ fade-out on the other, and each fade steps the
 * volume by changeSpeed once per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace FishingParty
{
		
	public class AudioManager : MonoBehaviour
	{
		[SerializeField]
		private AudioSource loginPanelSound;
		
		[SerializeField]
		private AudioSource gamePanelSound;
		
		[SerializeField]
		private AudioSource loadingPanelSound;
		
		[SerializeField]
		private AudioSource uiBtnSound;
		
		[SerializeField]
		private AudioSource drawSound;
		
		[SerializeField]
		private AudioSource shootSound;
		
		/// <summary>
		/// Volume step per frame for both fades; at 0.1 a fade from 0 to 1 takes about ten frames.
		/// </summary>
		public float changeSpeed = 0.1f;

		private static AudioManager instance;

		public static AudioManager Instance
		{
			get
			{
				if (instance == null)
				{
					Debug.LogError("AudioManager instance not inistialize");
				}
				return instance;
			}
		}

		void Awake()
		{
			// Each Awake overwrites the static reference, so Instance returns whichever
			// AudioManager awoke most recently, and null before any has.
			instance = this;
		}

		public void PlayLoginSound()
		{
			if(!loginPanelSound.isPlaying)
				StartCoroutine("Play_", loginPanelSound);
			
			if(gamePanelSound.isPlaying)
				StartCoroutine("Stop_", gamePanelSound);
		}
		
		public void PlayGameSound()
		{
			if(!gamePanelSound.isPlaying)
				StartCoroutine("Play_", gamePanelSound);
			
			if(loginPanelSound.isPlaying)
				StartCoroutine("Stop_", loginPanelSound);
		}
		
		public void PlayBtnSound()
		{
			uiBtnSound.Play();
		}
		
		public void PlayDrawSound()
		{
			drawSound.Play();
		}
		
		public void PlayShootSound()
		{
			shootSound.Play();
		}
		
		IEnumerator Stop_(AudioSource a)
		{
			while (a.volume > 0)
			{
				a.volume -= changeSpeed;
				yield return null;
			}
			
			a.Stop();
		}
		
		IEnumerator Play_(AudioSource a)
		{
			a.volume = 0;
			a.Play();
			while (a.volume < 1)
			{
				a.volume += changeSpeed;
				yield return null;
			}
		}
	}

}
