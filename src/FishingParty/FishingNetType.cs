namespace FishingParty
{
    /// <summary>
    /// 渔网类型
    /// </summary>
    public struct FishingNetType
    {
        /// <summary>
        /// id
        /// </summary>
        public int id;

        /// <summary>
        /// 伤害
        /// </summary>
        public int damage;

        /// <summary>
        /// 需要鱼的数量
        /// </summary>
        public int needFishNum;
    }
}
