/*
 * Lobby callbacks for a shooting race. Readiness arrives as a received scene id, an int rather
 * than a bool. A leave reports whether it was by choice, and InitScene receives the
 * ShootingRaceScene to build.
 */
using Newtonsoft.Json.Linq;


namespace ShootingRace
{
    public interface ChallengeMatchingMessageHandlerInterface
    {
        /// <summary>
        /// 设置就绪状态
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="readyScene">收到场景ID</param>
        void SetReady(string who, int readyScene);

        /// <summary>
        /// 断开挑战
        /// </summary>
        /// <param name="who">谁</param>
        /// <param name="isInitiative">是否主动断开</param>
        void DisconnectChallenge(string who, bool isInitiative);

        /// <summary>
        /// 初始化场景
        /// </summary>
        void InitScene(ShootingRaceJsonHelper.ShootingRaceScene data);
    }
}
