/*
 * Plain serializable record for one shooting-race level or two-player match; it only holds values.
 */
namespace ShootingRace
{
    //场景（关卡、对战模式）数据，来自 Resources/ShootingRaceSceneData
    [System.Serializable]
    public class SceneData
    {
        public int id;
        public string modeId;//single 单人关卡 / multiple 双人对战
        public string cnName;
        public int difficulty;
        public int cost;//入场券
        public int modeSpriteId;
        /// <summary>
        /// The wind bounds are not checked here, so nothing ensures windMin stays at or below
        /// windMax.
        /// </summary>
        public float windMin;
        public float windMax;
        public int[] targetCurvyId;//靶子移动路线
        public float targetMoveSpeed;
        public int turnArrowNum;//每回合箭数
        public int arrowNum;//总箭数
        public int reward;
    }
}
