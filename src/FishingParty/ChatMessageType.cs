/*
 * Message kinds for a fishing challenge, internal to the assembly, with fixed values 1 to 9. No
 * member has 0, so an unset value matches none of them.
 */
namespace FishingParty
{
    /// <summary>
    /// 聊天消息类型
    /// </summary>
    enum ChatMessageType
    {
        Ready = 1,                    //表示这个人准备了
        CancelReady = 2,              //表示取消准备

        DisconnectChallenge = 3,      //表示这个人断开了挑战
        LeaveChallenge = 4,           //表示离开挑战
        GenerateFish = 5,             //表示生成鱼
        UpdateFish = 6,               //表示更新鱼
        UpdateFishingNet = 7,         //表示更新渔网
        GameEndReady = 8,             //表示结束游戏已经准备了
        GameEnd = 9                   //表示结束游戏
    }
}
