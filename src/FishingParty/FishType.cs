namespace FishingParty
{
    /// <summary>
    /// 鱼类型
    /// </summary>
    public struct FishType
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;

        /// <summary>
        /// 最大血量
        /// </summary>
        public int maxLife;

        /// <summary>
        /// 最小血量
        /// </summary>
        public int minLife;

        /// <summary>
        /// 分数
        /// </summary>
        public int score;

        /// <summary>
        /// 钱
        /// </summary>
        public int coin;
    }
}
