namespace FishingParty
{
    /// <summary>
    /// 挑战匹配消息处理程序接口
    /// </summary>
    public interface ChallengeMatchingMessageHandlerInterface
    {
        /// <summary>
        /// 设置就绪状态
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="isReady">是否就绪</param>
        void SetReady(string who, bool isReady);

        /// <summary>
        /// 断开挑战
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="isInitiative">是否主动断开</param>
        void DisconnectChallenge(string who, bool isInitiative);

        /// <summary>
        /// 初始化场景
        /// </summary>
        void InitScene(FishingPartyJsonHelper.FishAndCurvy[] data);
    }
}
