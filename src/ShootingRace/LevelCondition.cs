/*
 * Holds a level's star conditions and checks them against a round's result. Each Level needs
 * either a score total or a minimum hit count per ring. LevelIGet returns the highest star among
 * the levels met.
 */
using System.Collections.Generic;

namespace ShootingRace
{
    //关卡星级条件，来自 Resources/ShootingRaceLevelCondition
    [System.Serializable]
    public class LevelCondition
    {
        [System.Serializable]
        public class TargetHit
        {
            public int ringNum;//环数
            public int hitTime;//次数
        }

        [System.Serializable]
        public class Level
        {
            public int level;//星数
            public string calcType;//score 得分 / hit 击中
            public int score;
            public List<TargetHit> targetHits = new List<TargetHit>();
        }

        public int id;
        public List<Level> levels = new List<Level>();

        //获得的星数：满足条件的最高星级
        public static int? LevelIGet(Result result, LevelCondition condition)
        {
            if (result == null || condition == null)
            {
                // Null means a missing result or condition, which is different from zero stars.
                return null;
            }
            int star = 0;
            foreach (Level l in condition.levels)
            {
                // Any calcType other than "score" counts as hit. A hit level with no targetHits is
                // met at once, and ringNum indexes ringHit, where 0 is a miss.
                bool get = l.calcType == "score" ? result.GetScore() >= l.score
                    : l.targetHits.TrueForAll(t => result.ringHit[t.ringNum] >= t.hitTime);
                if (get && l.level > star)
                {
                    star = l.level;
                }
            }
            return star;
        }
    }

    //单局结果
    public class Result
    {
        public int[] ringHit = new int[11];//各环击中次数，0为脱靶

        public int GetScore()
        {
            int score = 0;
            for (int i = 0; i < ringHit.Length; i++)
            {
                // Ring i is worth i points and misses score nothing, so two 10s and one 7 give 27.
                score += i * ringHit[i];
            }
            return score;
        }
    }
}
