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
        AudioClip tmp1 = Resources.Load("DeadAwake_Bgm/" + audioname, typeof(AudioClip)) as AudioClip;
        AudioClip tmp2 = new AudioClip();
        if (!GameAudio.TryGetValue(audioname, out tmp2))
        {
            GameAudio.Add(audioname, tmp1);
        }
    }
    public void PlayAuio(string audioname)
    {
        _ASBGM.clip = GameAudio[audioname];
        _ASBGM.Play();
    }

    public void RegistGameObject(string name, GameObject obj)
    {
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
    public GameObject GetGameObject(string name)
    {
        if (sonNumber.ContainsKey(name))
        {
            return sonNumber[name];
        }
        return null;
    }
}
