/*
 * Keeps a name-keyed cache of clips loaded from Resources under DeadAwake_Bgm and plays them
 * through the one AudioSource added in Awake, so starting a clip replaces whatever was playing.
 * FindAudio must run for a name before PlayAuio uses it. A second dictionary lets objects be
 * registered and looked up by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeadAwake_EnemyAudio : MonoBehaviour
{
    public Dictionary<string, AudioClip> GameAudio;
    private AudioSource _ASBGM;
    public static DeadAwake_EnemyAudio instance;

    private Dictionary<string, GameObject> sonNumber = new Dictionary<string, GameObject>();

    public void FindAudio(string audioname)
    {
        AudioClip audio = Resources.Load("DeadAwake_Bgm/" + audioname, typeof(AudioClip)) as AudioClip;
        AudioClip saveAudio = new AudioClip();
        // If the name is already cached, the earlier clip is kept and this new load is discarded.
        if (!GameAudio.TryGetValue(audioname, out saveAudio))
        {
            GameAudio.Add(audioname, audio);
        }
    }
    public void PlayAuio(string audioname)
    {
        // A name never passed to FindAudio throws KeyNotFoundException from the indexer.
        _ASBGM.clip = GameAudio[audioname];
        _ASBGM.Play();
    }

    public void RegistGameObject(string name, GameObject obj)
    {
        // Duplicate names are ignored; the first object registered under a name stays.
        if (!sonNumber.ContainsKey(name))
        {
            sonNumber.Add(name, obj);
        }
    }

    public void UnRegistObject(string name)
    {
        if (sonNumber.ContainsKey(name))
        {
            sonNumber.Remove(name);
        }
    }
    private void Awake()
    {
        instance = this;
        GameAudio = new Dictionary<string, AudioClip>();
        _ASBGM = gameObject.AddComponent<AudioSource>();
    }
    /// <summary>
    /// Returns null for names never registered or already unregistered.
    /// </summary>
    public GameObject GetGameObject(string name)
    {
        if (sonNumber.ContainsKey(name))
        {
            return sonNumber[name];
        }
        return null;
    }
}
