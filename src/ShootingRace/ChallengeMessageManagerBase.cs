/*
 * Common contract for chat decoders: handle one challenge chat message, or reset.
 */
using GameSparks.Api.Messages;

namespace ShootingRace
{
    public abstract class ChallengeMessageManagerBase
    {
        public abstract void HandleMassage(ChallengeChatMessage message);
        public abstract void Stop();
    }
}
