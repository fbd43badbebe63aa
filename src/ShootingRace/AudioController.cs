/*
 * Plays all sound in the shooting race from one object that registers itself as the static
 * Instance in Awake. Most methods just play a one-shot source. The menu music and the in-game wind
 * ambience crossfade through two coroutines, which change volume by changeSpeed once per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ShootingRace
{

    public class AudioController : MonoBehaviour
    {
        [SerializeField]
        private AudioSource BGMSound;
        [SerializeField]
        private AudioSource UIBtnSound;
        [SerializeField]
        private AudioSource defeatedSound;
        [SerializeField]
        private AudioSource winSound;
        [SerializeField]
        private AudioSource peopleHappy;
        [SerializeField]
        private AudioSource peopleUnhappy;
        [SerializeField]
        private AudioSource windSound;
        [SerializeField]
        private AudioSource arrowHitSound;
        [SerializeField]
        private AudioSource coinSound;
        [SerializeField]
        private AudioSource drawSound;
        [SerializeField]
        private AudioSource shootSound;

        private static AudioController instance;
        public float changeSpeed = 0.1f;

        /// <summary>
        /// Logs an error if Awake has not run yet, but still returns null, so callers get a null
        /// reference.
        /// </summary>
        public static AudioController Instance
        {
            get
            {
                if(instance==null)
                {
                    Debug.LogError("AuidoController instance not inistialize");
                }
                return instance;
            }
        }

        // Use this for initialization
        void Awake()
        {
            instance = this;
        }

        public void PlayBGMSound()
        {
            if (windSound.isPlaying)
            {
                // The string overload of StartCoroutine passes windSound as the coroutine's single
                // argument.
                StartCoroutine("Stop_", windSound);
            }
            // The isPlaying checks skip a source that is already playing. That includes one that
            // is still fading out, which therefore fades to silence and is not restarted.
            if (!BGMSound.isPlaying)
            {
                StartCoroutine("Play_", BGMSound);
            }
        }
        public void PlayGameBGMSound()
        {
            if (BGMSound.isPlaying)
            {
                StartCoroutine("Stop_", BGMSound);
            }
            if (!windSound.isPlaying)
            {
                StartCoroutine("Play_", windSound);
            }
        }
        public void PlayUIBtnSound()
        {
            UIBtnSound.Play();
        }

        public void PlayCoinSound()
        {
            coinSound.Play();
        }
        public void PlayShootSound()
        {
            shootSound.Play();
        }
        public void PlayDrawSound()
        {
            drawSound.Play();

        }

        /// <summary>
        /// Defeat and win each layer a result sting with a crowd reaction.
        /// </summary>
        public void PlayDefeatedSound()
        {
            defeatedSound.Play();
            peopleUnhappy.Play();
        }
        public void PlayWinSound()
        {

            winSound.Play();
            peopleHappy.Play();
        }
        public void PlayPeopleHappySound()
        {
            peopleHappy.Play();
        }
        public void PlayPeopleUnhappySound()
        {
            peopleUnhappy.Play();
        }
        public void PlayArrowHitSound()
        {
            arrowHitSound.Play();
        }
        /// <summary>
        /// Lowers the volume by changeSpeed every frame, then stops the source. At 0.1, full volume
        /// takes 10 frames to fade.
        /// </summary>
        IEnumerator Stop_(AudioSource a)
        {
            while (a.volume > 0)
            {
                a.volume -= changeSpeed;
                yield return null;
            }
            a.Stop();
        }
        /// <summary>
        /// Starts silent and raises the volume by changeSpeed per frame until it reaches 1. At 0.1,
        /// that takes 10 frames.
        /// </summary>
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
