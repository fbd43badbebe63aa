/*
 * Gathers the string constants the game shares: PlayerPrefs keys, scene names, sound clip names,
 * and the ids that select animal kinds and other objects. Other classes read them as StringManage
 * members. Changing a value changes every key or name that uses it, and a changed PlayerPrefs key
 * no longer finds data saved under the old one.
 */
using UnityEngine;

public class StringManage : MonoBehaviour {

    /*******************************PlayerPrefs*********************************/
    public const string mission = "Mission";                  //PlayerPrefs当前关卡
    /// <summary>
    /// Key for the mission shown in the selection screen. It is separate from the "Mission" key
    /// that MissionManage reads to choose the mission component.
    /// </summary>
    public const string showMission = "ShowMission";           //展示的关卡，点击哪自关卡，显示的关卡数

    public const string damage = "Damage";                     //伤害
    public const string power = "Power";                       //力量
    /// <summary>
    /// PlayerPrefs keys match case, so these exact spellings are what PlayerModel reads and writes.
    /// "precision" is lowercase while "Damage", "Power" and "Coin" are capitalised.
    /// </summary>
    public const string precision = "precision";               //精度
    public const string coin = "Coin";                         //金钱
    public const string bowNum = "bowNum";                     //弓
    public const string arrow1 = "arrow1";                     //箭头
    public const string arrow2 = "arrow2";                     //内杆
    public const string arrow3 = "arrow3";                     //箭羽

    //Scene
    public const string sceneGame = "GameScene";                    //游戏场景
    public const string sceneSelect = "SelectScene";                //关卡选择场景
    public const string sceneLoading = "LoadingScene";              //加载场景
    public const string sceneArsenal = "ArsenalScene";              //武器库场景

    /********************************音效*******************************************/
    //UI
    public const string begin = "begin";                        //开场音效
    /// <summary>
    /// Each sound name is a clip name. When it is given to an audio manager's PlayAuio, it is
    /// loaded from Resources at "Animals_bgm/" plus the name, so it must match the asset name
    /// exactly, spaces included.
    /// </summary>
    public const string victory = "Victory";                    //胜利音效
    public const string defeat = "Defeat";                      //失败音效
    public const string Button1 = "Button1";                    //按钮音效

    //gameobject
    public const string pullBow = "Pull the bow";               //拉弓音效
    public const string shootArrow = "Shoot the arrow";         //射箭音效
    public const string manGetHit = "Man get hit";              //人——敌人射击到音效
    /// <summary>
    /// Holds the same text as the coin key above, but it is a clip name rather than a PlayerPrefs
    /// key, so the two live in different stores.
    /// </summary>
    public const string coin_bgm = "Coin";                      //金币音效
    //Animals
    public const string bearRoar = "Bear roar";                 //熊的音效
    public const string bearHit = "Bear get hit";               //射中熊的音效
    public const string lionRoar = "Lion roar";                 //狮子的音效
    public const string lionHit = "Lion get hit";               //射中狮子的音效
    public const string wolfRoar = "Wolf roar";                 //狼的音效
    public const string woleHit = "Wolf get hit";               //射中狼的音效
    public const string chickHit = "Chick get hit";             //射中小鸡的音效
    public const string eagleHit = "Eagle get hit";             //射中老鹰的音效
    public const string cowHit = "Cow get hit";                 //射中牛的音效
    public const string foxHit = "Fox get hit";                 //射中狐的音效
    public const string goatHit = "Goat get hit";               //射中山羊的音效
    public const string boarHit = "Boar get hit";               //射中野猪的音效
    public const string stagHit = "Stag get hit";               //射中鹿的音效
    public const string zebraHit = "Zebra get hit";             //射中斑马的音效

    ///********************动物*************************/
    public const string goatId = "10001";
    /// <summary>
    /// Animal ids are five-digit strings counting up from 10001. Missions pass them to
    /// AnimalGenerate.CreateAnimal and to JudgeGame's SetTarget and Setprotect, so each id must
    /// stay unique.
    /// </summary>
    public const string boarId = "10002";
    public const string bearId = "10003";
    public const string zebraId = "10004";
    public const string stagId = "10005";
    public const string cowId = "10006";
    public const string lionId = "10007";
    public const string wolfId = "10008";
    public const string chickId = "10009";
    public const string foxId = "10010";
    public const string elephantId = "10011";
    public const string eagleId = "10012";
    public const string crocodileId = "10013";
    public const string fish1Id = "10014";
    public const string fish2Id = "10015";
    public const string hippopotamusId = "10016";
    public const string sharkId = "10017";
    public const string dolphinId = "10018";
    public const string dromaderId = "10019";
    public const string cheetahId = "10020";

    /// <summary>
    /// The apple uses a separate 20000 range, which keeps it apart from the animal ids.
    /// </summary>
    public const string AppleId = "20001";
    public const string Arrow = "arrow";
    public const string Sigh = "sigh";
    public const string Apple = "apple";
    public const string Plane = "plane";


    public const string head = "head";
    public const string body = "body";
    public const string limbs = "limbs";




}
