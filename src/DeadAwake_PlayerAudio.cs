/*
 * Loads audio clips from Resources into a name-keyed cache and plays them through the single
 * AudioSource that Awake adds to this object. It also keeps a separate name-to-GameObject
 * registry. Awake sets the static instance and creates the cache, so it must run before any call.
 * FindAudio must run before PlayAuio for the same name, or the dictionary lookup throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeadAwake_PlayerAudio : MonoBehaviour
{
    public Dictionary<string, AudioClip> GameAudio;
    private AudioSource _ASBGM;
    public static DeadAwake_PlayerAudio instance;
    private Dictionary<string, GameObject> sonNumber = new Dictionary<string, GameObject>();

    public void FindAudio(string audioname) // 根据名字找音效的方法,并存入GameAudio字典里
    {
        AudioClip audio = Resources.Load("DeadAwake_Bgm/" + audioname, typeof(AudioClip)) as AudioClip;
        AudioClip saveAudio = new AudioClip();
        // A name already in the cache keeps its first clip, and the newly loaded one is dropped. A
        // failed load still caches its null result.
        if(!GameAudio.TryGetValue(audioname, out saveAudio))
        {
            GameAudio.Add(audioname, audio);
        }
    }

    public void PlayAuio(string audioname) // 播放字典里存有的音效
    {
        _ASBGM.clip = GameAudio[audioname];
        _ASBGM.Play();
    }

    public void RegistGameObject(string name, GameObject obj) // 存住Obj
    {
        if(!sonNumber.ContainsKey(name))
        {
            sonNumber.Add(name, obj);
        }
    }

    public void UnRegistObject(string name) // 不存了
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

    public GameObject GetGameObject(string name) // 返回一个字典里存的Obj
    {
        if (sonNumber.ContainsKey(name))
        {
            return sonNumber[name];
        }
        else
        {
            return null;
        }
            
    }





}
