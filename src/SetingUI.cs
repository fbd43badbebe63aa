/*
 * Persistent settings panel. TranState slides SetingUIshow over 0.3 seconds, to MeunBar's
 * downpoint to show it and to uppoint to hide it. The UI callbacks forward toggles and sliders to
 * the music and effect AudioSources and store the mouse sensitivity.
 */
using UnityEngine;
using DG.Tweening;
public class SetingUI : Singleton<SetingUI> {
    bool isrun = false;
    bool isshow = false;
    public GameObject SetingUIshow;
    public float mouseSensitivity;
    /// <summary>
    /// 背景音乐
    /// </summary>
    public AudioSource mBgmAudioSource;
    public AudioSource mSoundeffect;
    // Use this for initialization
    void Start() {
        DontDestroyOnLoad(gameObject);
        // Sensitivity restarts at 1 whenever this object's Start runs.
        mouseSensitivity = 1;
    }

    /// <summary>
    /// 状态切换
    /// </summary>
    public void TranState() {
        // isrun blocks new toggles until the current tween completes, and isshow flips only on
        // completion, so rapid clicks cannot start opposite slides.
        if (isrun == false) {
            isrun = true;
            if (isshow == false) {
                // The panel is activated before sliding in and deactivated only after sliding out,
                // so it stays visible during both tweens.
                SetingUIshow.SetActive(true);
                SetingUIshow.transform.DOMove(Singleton<MeunBar>._instance.downpoint.position, 0.3f).OnComplete(() => {
                    isshow = true;
                    isrun = false;
                });
            } else {
                SetingUIshow.transform.DOMove(Singleton<MeunBar>._instance.uppoint.position, 0.3f).OnComplete(() => {
                    isshow = false;
                    isrun = false;
                    SetingUIshow.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// 背景音乐
    /// </summary>
    public void BGMToggleOnValueChanged(bool _value) {
        // A true toggle value means sound on, so mute is set to its inverse.
        mBgmAudioSource.mute = !_value;
    }

    /// <summary>
    /// 音效
    /// </summary>
    /// <param name="_value"></param>
    public void SoundeffectToggleOnValueChanged(bool _value) {
        mSoundeffect.mute = !_value;
    }

    /// <summary>
    /// 背景音乐音量
    /// </summary>
    public void BGMValueChanged(float _value) {
        mBgmAudioSource.volume = _value;
    }

    /// <summary>
    /// 音效音量
    /// </summary>
    public void SoundeffectChanged(float _value) {
        mSoundeffect.volume = _value;
    }

    /// <summary>
    /// 灵敏度
    /// </summary>
    public void OnValueMouseSensitivity(float _value) {
        mouseSensitivity = _value;
    }

    public void OnBtnClick() {
        MussicCol._instance.PlayBtnClick(Camera.main.transform.position);
        TranState();
    }

}
