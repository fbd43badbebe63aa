/*
 * Plays named sound clips through one AudioSource that Awake adds to this object, loading each
 * clip from Resources under "Animals_bgm/" on first use and caching it. It also keeps a
 * name-to-GameObject lookup that other code fills and queries. Awake must run before PlayAuio,
 * since it creates the cache and the source.
 */
using System.Collections.Generic;
using UnityEngine;

public class Animal_AudioManager2 : MonoBehaviour
{
	/// <summary>
	/// 音效
	/// </summary>
	public Dictionary<string, AudioClip> GameAudio;
	private AudioSource _ASBGM;
	public static Animal_AudioManager2 instance;

	private Dictionary<string,GameObject> sonNumber = new Dictionary<string,GameObject>();

	public void PlayAuio(string audioname)
	{

		AudioClip audio = new AudioClip();
		// A cached name plays at once; an unknown one is loaded, stored under that name, then
		// played, so each name goes to Resources only once.
		if(GameAudio.TryGetValue(audioname, out audio)){
			_ASBGM.PlayOneShot(GameAudio[audioname]);
		}else{
			AudioClip temp=(AudioClip)Resources.Load("Animals_bgm/"+audioname,typeof(AudioClip));
			GameAudio.Add(audioname, temp);
			_ASBGM.PlayOneShot(GameAudio[audioname]);
		}
	}

   

	public void RegistGameObject(string name, GameObject obj)
	{

		// A second registration under a name already present is ignored, and the first object
		// stays.
		if (!sonNumber.ContainsKey(name)) sonNumber.Add(name, obj);

	}

	public void UnRegistObject(string name)
	{

		if (sonNumber.ContainsKey(name)) sonNumber.Remove(name);

	}



	void Awake()
	{
		instance = this;

		GameAudio = new Dictionary<string, AudioClip>();
		_ASBGM = gameObject.AddComponent<AudioSource>();
	}

	public GameObject GetGameObject(string name)
	{
		if(sonNumber.ContainsKey(name))
			return sonNumber[name];
		return null;
	}

}
