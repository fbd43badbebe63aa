/*
 * Scene-independent sound bank. Awake publishes the instance in _instance and keeps its object
 * alive across scene loads, and callers pass a world position to a Play method. Each method plays
 * one clip through AudioSource.PlayClipAtPoint, which spawns a temporary source at that point and
 * removes it when the clip ends, so overlapping calls do not cut each other off. Bow sounds are
 * loaded by name from Resources per bow, and hit sounds are picked at random from an array.
 */
using UnityEngine;

public class MussicCol : MonoBehaviour {
    public static MussicCol _instance;
    public AudioClip flyylAudio;
    public AudioClip deathAudio;
    /// <summary>
    /// 火队伍播放音乐
    /// </summary>
    public AudioClip fireAudio;
    public AudioClip[] beHitAudio;
    public AudioClip penfireaudio;
    public AudioClip fireBoom;
    /// <summary>
    /// 射击弓箭
    /// </summary>
    public AudioClip wepaudio;
    public AudioClip chengbaoxiuli;
    public AudioClip jiaosui;
    public AudioClip wanquanxiufu;
    public AudioClip btnclick;
    public AudioClip btnclickaudio;

    private void Awake() {
        // Each Awake overwrites the static reference, so callers reach the most recently awakened
        // instance.
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }


    public void Playchengbaoxiuli(Vector3 pos) {
        AudioSource.PlayClipAtPoint(chengbaoxiuli, pos);
    }

    public void Playjiaosui(Vector3 pos) {
        AudioSource.PlayClipAtPoint(jiaosui, pos);
    }

    public void Playwanquanxiufu(Vector3 pos) {
        AudioSource.PlayClipAtPoint(wanquanxiufu, pos);
    }

    public void PlayClipBtnClick(Vector3 pos) {
        AudioSource.PlayClipAtPoint(btnclick, pos);
    }

    public void PlayPenFireAudio(Vector3 pos) {
            AudioSource.PlayClipAtPoint(penfireaudio,pos);
    }

    /// <summary>
    /// 弓箭
    /// </summary>
    /// <param name="pos"></param>
    public void PlayWepaudio(Vector3 pos) {
        AudioSource.PlayClipAtPoint(wepaudio, pos);
    }

    /// <summary>
    /// 火播放音乐
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFireAudio(Vector3 pos) {
        AudioSource.PlayClipAtPoint(fireAudio,pos);
    }
    /// <summary>
    /// 死亡音效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayflDeathAudio(Vector3 pos) {
        
        AudioSource.PlayClipAtPoint(deathAudio, pos);
    }
    /// <summary>
    /// 飞行音效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayflFlyMissic(Vector3 pos) {
        AudioSource.PlayClipAtPoint(flyylAudio, pos);
    }

    /// <summary>
    /// 利箭发射声音
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="pos"></param>
    public void PlayLgMussic(int _id,Vector3 pos) {
        // The bow's sound name comes from its data entry; an unknown id gives null and nothing is
        // played.
        Bow_player bow_Player = BowDataCol._instance.GetBowInfo(_id);
        if (bow_Player!=null) {
            // The clip path is Audio/Bow/ followed by audionamegx, so a name "b1" loads
            // Audio/Bow/b1 from Resources.
            AudioClip _audiocl = Resources.Load<AudioClip>("Audio/Bow/"+ bow_Player.audionamegx);
            AudioSource.PlayClipAtPoint(_audiocl,pos);
        }
    }

    public void PlayBeHitAudio(Vector3 _pos) {
       // Integer Random.Range excludes its upper bound, so with three clips the index is 0, 1 or
       // 2; the array needs at least one clip.
       AudioSource.PlayClipAtPoint(beHitAudio[Random.Range(0,beHitAudio.Length)],_pos);
    }

    /// <summary>
    /// 射击音效
    /// </summary>
    /// <param name="pos"></param>
    public void PlayShootMussic(Vector3 pos) {

    }

    /// <summary>
    /// 播放火舞
    /// </summary>
    /// <param name="pos"></param>
    public void PlayFireBoom(Vector3 pos) {
        AudioSource.PlayClipAtPoint(fireBoom,pos);
    }

    public void PlayBtnClick(Vector3 _pos) {
        AudioSource.PlayClipAtPoint(btnclickaudio,_pos);
    }
}
