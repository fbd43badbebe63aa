/*
 * Sets the Image on the same GameObject to a sprite for the saved language, once in Awake, so it
 * is in place before the first frame. Chinese keeps whatever sprite the Image already has. Every
 * other language uses its own sprite when one is assigned and otherwise falls back to eng_spr.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_ChangeImage : MonoBehaviour
{

    private Image this_image;
    /// <summary>
    /// 英文图片
    /// </summary>
    public Sprite eng_spr;
    /// <summary>
    /// 日语图片
    /// </summary>
    public Sprite jap_spr;
    /// <summary>
    /// 韩语图片
    /// </summary>
    public Sprite kor_spr;
    /// <summary>
    /// 俄语
    /// </summary>
    public Sprite rus_spr;
    /// <summary>
    /// 德语
    /// </summary>
    public Sprite ger_spr;

    /// <summary>
    /// 意大利语
    /// </summary>
    public Sprite ita_spr;

    /// <summary>
    /// 西班牙语
    /// </summary>
    public Sprite spa_spr;
	// Use this for initialization
	void Awake()
    {
        // The Image must be on this GameObject. The language comes from ArCher_PlayerState, whose
        // first access loads the saved choice.
        this_image = transform.GetComponent<Image>();
        string nun = ArCher_PlayerState.Instance.Language;

        if (nun == ArCher_PlayerState.Language_Chinese)
        {
            // For Chinese the sprite and the size are left as authored.
            return;
        }
        else if (nun == ArCher_PlayerState.Language_Korean && kor_spr != null)
        {
            this_image.sprite = kor_spr;
            // SetNativeSize resizes the rect to the sprite's pixel size, because each language's
            // art can have different dimensions.
            this_image.SetNativeSize();
        }
        else if (nun == ArCher_PlayerState.Language_Japanese && jap_spr != null)
        {
            this_image.sprite = jap_spr;
            this_image.SetNativeSize();
        }
        else if (nun == ArCher_PlayerState.Language_Russian && rus_spr != null)
        {
            this_image.sprite = rus_spr;
            this_image.SetNativeSize();
        }
        else if (nun == ArCher_PlayerState.Language_German && ger_spr != null)
        {
            this_image.sprite = ger_spr;
            this_image.SetNativeSize();
        }
        else if (nun == ArCher_PlayerState.Language_Italian && ita_spr != null)
        {
            this_image.sprite = ita_spr;
            this_image.SetNativeSize();
        }
        else if (nun == ArCher_PlayerState.Language_Spanish && spa_spr != null)
        {
            this_image.sprite = spa_spr;
            this_image.SetNativeSize();
        }
        else
        {
            // Reached for English, for any unlisted language, and for a listed language whose
            // sprite is null.
            this_image.sprite = eng_spr;
            this_image.SetNativeSize();
        }
	}
}
