/*
 * Pairs a player id with that player's score and rank as a plain value.
 */
namespace FishingParty
{
    public struct scoreStruct
    {
        public string id;
        public int score;
        public int rank;

        public scoreStruct(string id, int score, int rank)
        {
            this.id = id;
            this.score = score;
            this.rank = rank;
        }
    }
}
