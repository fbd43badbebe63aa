/*
 * Lazily created player state shared by the whole process, with the language kept in PlayerPrefs.
 * On first access it picks a language: a first launch chooses Chinese for any Chinese system
 * language and English otherwise, and later launches copy the saved choice. The language strings
 * also serve as resource name suffixes and as the GameObject names of the language options. The
 * login and RenveVik flags are static and last only for the session.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArCher_PlayerState
{

    private static ArCher_PlayerState instance;
    /// <summary>
    /// 游客登录成功则为true
    /// </summary>
    private static bool islog;

    
    //测试账号


    /// <summary>
    /// 中文
    /// </summary>
    public const string Language_Chinese = "Chinese";
    /// <summary>
    /// 英语
    /// </summary>
    public const string Language_English = "English";
    /// <summary>
    /// 日本
    /// </summary>
    public const string Language_Japanese = "Japanese";
    /// <summary>
    /// 韩国
    /// </summary>
    public const string Language_Korean = "Korean";
    /// <summary>
    /// 俄罗斯
    /// </summary>
    public const string Language_Russian = "Russian";
    /// <summary>
    /// 德国
    /// </summary>
    public const string Language_German = "German";
    /// <summary>
    /// 意大利
    /// </summary>
    public const string Language_Italian = "Italian";
    /// <summary>
    /// 西班牙
    /// </summary>
    public const string Language_Spanish = "Spanish";
    private static bool isRenveVik;


    /// <summary>
    /// 获取单例
    /// </summary>
    public static ArCher_PlayerState Instance 
    {
        get
        {
            if (instance == null)
            {
                instance = new ArCher_PlayerState();
                //获取基本信息
                instance.InitInfo();
                // The flags are reset only on first access, since the instance is created once.
                islog = false;
                isRenveVik = false;
            }

                return instance;
        }
    }

    /// <summary>
    /// 获取用户基本信息
    /// </summary>
    public void InitInfo()
    {
        //第一次打开设置的是默认值
        if (PlayerPrefs.GetInt("ArcherLanguageIsfirst") == 0)
        {
            Debug.Log("初始化设置语言");
            //设置语言为默认值。为中文。如果系统语言
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                Language = Language_Chinese;

                // LanguageStateNun is the key that later launches read back into Language.
                PlayerPrefs.SetString("LanguageStateNun", Language);
            }

            else
            {
                Language = Language_English;

                PlayerPrefs.SetString("LanguageStateNun", Language);
            }
                
        }

        //如果不是第一次打开
       else Language = PlayerPrefs.GetString("LanguageStateNun");

    }

    /// <summary>
    /// 语言种类
    /// </summary>
    public string Language
    {
        get
        {
            // The value lives under Archer_Language, which begain_crl also reads directly. The
            // getter reads it and writes the same value back through the setter.
            return Language = PlayerPrefs.GetString("Archer_Language");
        }
        set
        {
            PlayerPrefs.SetString("Archer_Language", value);
        }

    }
    /// <summary>
    /// ID
    /// </summary>
	public string _id
    {
        get
        {
            return "DemoUser";
        }

    }

    /// <summary>
    /// Power
    /// </summary>
	// 密码
    public string _power
    {
        get
        {
            return "<TEST_ACCOUNT_PASSWORD>";
        }

    }
    /// <summary>
    /// 判断是否登录
    /// </summary>
    /// <value><c>true</c> if this instance is log; otherwise, <c>false</c>.</value>
    public bool _isLog
    {
        get
        {
            return islog;
        }
        set
        {
            Debug.Log("value to isLog + " + value);
            islog = value;
        }
    }

    public bool _isRenveVik
    {
        get
        {
            return isRenveVik;
        }
        set
        {
            isRenveVik = value;
        }
    }

}
