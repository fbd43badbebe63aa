/*
 * Callbacks a fishing challenge scene implements to react to match messages: a player leaving,
 * fish being spawned or updated, a net moving, and the end of the game. The method names mirror
 * ChatMessageType values 3 and 5 to 9.
 */
namespace FishingParty
{
    /// <summary>
    /// 挑战游戏消息处理程序接口
    /// </summary>
    public interface ChallengeGameMessageHandlerInterface
    {
        /// <summary>
        /// 断开挑战
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="isInitiative">是否主动</param>
        void DisconnectChallenge(string who, bool isInitiative);

        /// <summary>
        /// 当产生了鱼
        /// </summary>
        /// <param name="data">数据</param>
        void OnGenerateFish(FishingPartyJsonHelper.FishAndCurvy[] data);

        /// <summary>
        /// 当更新了鱼
        /// </summary>
        /// <param name="fishes">数据</param>
        void OnUpdateFish(FishingPartyJsonHelper.SimpleFishData[] fishes);

        /// <summary>
        /// 当更新渔网
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="pos">位置</param>
        void OnUpdateFishingNet(string who, UnityEngine.Vector3 pos);

        /// <summary>
        /// Receives the final standings as an array of PlayerRank entries.
        /// </summary>
        void GameEnd(FishingPartyJsonHelper.PlayerRank[] data);
        /// <summary>
        /// Takes no data; it marks only the ready step before GameEnd.
        /// </summary>
        void GameEndReady();
    }
}
