/*
 * Replaces the strings of the listed Text components with translations when a scene loads. Awake
 * builds a resource name from gameName and the saved language, so MainMenu with Korean gives
 * MainMenu_Korean. It has ReadLanguage load that file, then matches each Text's current string
 * against the loaded keys. For Chinese it returns early and leaves the authored texts.
 */
using UnityEngine;
using UnityEngine.UI;
public class Language_Text : MonoBehaviour
{
    /// <summary>
    /// 游戏的名字
    /// </summary>
    public LanguageGameName gameName;

    private string[] textContent;
    
    
    public Text[] textText;

  
    void Awake()
    {
       
        string nun = ArCher_PlayerState.Instance.Language;
        //如果为中文 就返回了
        if (nun == ArCher_PlayerState.Language_Chinese)
        {
            return;
        }
        
        
        string n= gameName.ToString();
        n += "_" + nun;
        ReadLanguage.Instance.ReadTxt(n);
        ChangeChinese();
        
    }



	// Use this for initialization
	void Start () 
    {

	}



    private void ChangeChinese()
    {
        textContent = ReadLanguage.Instance.GetText();
        //插件开始寻找文本
        FindText();
    }
    /// <summary>
    /// 寻找文本进行替换
    /// </summary>
    private void FindText()
    {
        foreach (Text ttext in textText)
        {
            // textContent holds key and value pairs, so even indices are keys and the next index
            // is the replacement. A Text whose string matches no key keeps its string.
            for (int i = 0; i < textContent.Length; i += 2)
            {
                //如果找到了 进行替换
                if (ttext.text == textContent[i])
                {
                    ttext.GetComponent<Text>().text = textContent[i + 1];
                    
                }
            }
        }
    }

}
