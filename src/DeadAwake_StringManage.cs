/// <summary>
/// Shared string constants for animation names, audio clip names, object tags, a manager object
/// name and scene names, so every caller uses one spelling. The bgm values are clip file names
/// under the DeadAwake_Bgm folder of Resources, which DeadAwake_PlayerAudio.FindAudio loads and
/// caches by the same string.
/// </summary>
public class DeadAwake_StringManage
{
    // 用于存储一些公共的字段

    #region 动画
    public const string anim_bow_open = "open"; // 弓出弓
    public const string anim_bow_put = "put"; // 弓入弓
    public const string anim_zombie_idle = "idle"; // 僵尸待机
    public const string anim_zombie_bite = "bite"; // 僵尸撕咬
    public const string anim_zombie_attack = "attack"; // 僵尸攻击
    public const string anim_zombie_walk = "walk"; // 僵尸走
    public const string anim_zombie_run = "run"; // 僵尸跑
    public const string anim_zombie_crawl = "crawl"; // 僵尸爬
    public const string anim_zombie_hit = "hit"; // 僵尸头被击中
    public const string anim_zombie_bodyDeath = "death02"; // 僵尸身体中弹死亡
    public const string anim_zombie_headDeath = "death"; // 僵尸头部中弹死亡
    public const string anim_girl_death = "Girl_liedown"; // 女孩死亡动画
    public const string anim_girl_afraid = "Girl_down"; // 女孩害怕动画
    #endregion


    #region 音效存储
    public const string bgm_pull = "pull"; // 弓出入弓
    public const string bgm_shoot = "shoot"; // 射击音效
    /// <summary>
    /// Loaded in DeadAwake_SelectButton.Start and played on each stage or back button press, so it
    /// must match a clip file name exactly.
    /// </summary>
    public const string bgm_button1 = "button1"; // 按钮按下音效
    public const string bgm_bgm = "bgm"; // 背景音乐
    public const string bgm_playerGethit = "Playergethit"; // 玩家被击中音效
    public const string bgm_barrelBoom = "boom"; // 爆炸桶爆炸
    public const string bgm_zombieHit = "gethit"; // 僵尸击中时
    public const string bgm_zombieRoar = "first"; // 僵尸被击中时
    #endregion

    #region 标记存储
    public const string tag_hangar = "Hangar"; // 货机标记
    public const string tag_head = "Head"; // 射击头部标记
    public const string tag_body = "Body"; // 射击身体标记
    public const string tag_barrel = "Barrel"; // 油桶的标记
    public const string tag_enemy = "Enemy"; // 敌人的标记
    #endregion

    #region 命名存储
    public const string name_MsCtrl = "MsCtrl"; // 管理器命名
    /// <summary>
    /// Passed to MainLoadingScene.LoadAsyncScene by the select screen; the value must match a scene
    /// name, while the menu scene is named inline there.
    /// </summary>
    public const string scene_Select = "DeadAwake_SelectScene";// 选项场景的命名
    public const string scene_Game = "DeadAwake_Fixed";// 游戏场景的命名
    #endregion
}
