namespace FishingParty
{
    /// <summary>
    /// 鱼
    /// </summary>
    public struct Fish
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
        /// 类型
        /// </summary>
        public int type;
    }

}
