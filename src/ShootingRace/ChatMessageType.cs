/*
 * Shooting race message kinds, internal to the assembly, with explicit values 1 to 9 and 11. No
 * member has 0 or 10, so those numbers, when cast to this type, match no named case.
 */
namespace ShootingRace
{
    /// <summary>
    /// 聊天消息类型
    /// </summary>
    enum ChatMessageType
    {
        ReadyState = 1,                 //表示这个人准备了
        CancelReady = 2,                //表示取消准备

        DisconnectChallenge = 3,        //表示这个人断开了挑战
        LeaveChallenge = 4,             //表示离开挑战

        GenerateScene = 5,              //产生场景
        UpdateArrowStart = 6,           //表示更新箭的起始位置
        UpdateArrowEnd = 7,             //表示更新箭的结束位置
        UpdateArrowGenerate=8,          //更新箭的产生

        GameEnd = 9,                     //游戏结束

        UpdateScore = 11               //更新分数

        ///聊天格式
        ///
        /// 【聊天标记】～【数据】

        /// 【*】～【data】
    }
}
