namespace ShootingRace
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
        /// <param name="isInitiative">是否主动断开</param>
        void DisconnectChallenge(string who, bool isInitiative);

        /// <summary>
        /// 更新箭的产生
        /// </summary>
        void OnUpdateArrowGenerate(string who, ShootingRaceJsonHelper.ArrowData data);

        /// <summary>
        /// 更新箭的起始位置
        /// </summary>
        void OnUpdateArrowStart(string who, ShootingRaceJsonHelper.ArrowData data);

        /// <summary>
        /// 更新箭的结束位置
        /// </summary>
        void OnUpdateArrowEnd(string who, ShootingRaceJsonHelper.ArrowData data);

        /// <summary>
        /// 更新分数
        /// </summary>
        void TellScore(ShootingRaceJsonHelper.PlayerRank data);

        /// <summary>
        /// 游戏结束
        /// </summary>
        void GameEnd(ShootingRaceJsonHelper.PlayerRank data);
    }
}
