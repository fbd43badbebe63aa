/*
 * Installs the inspector-assigned GameSparks settings when the object wakes. It destroys the
 * GameSparksUnity object together with this one, so the SDK object lives exactly as long as this
 * component.
 */
using UnityEngine;

namespace ShootingRace
{
    public class SetGameSparksSettings : MonoBehaviour
    {
        public GameSparksUnity gameSparksUnity;
        public GameSparksSettings gameSparksSettings;

        // Use this for initialization
        private void Awake()
        {
            GameSparksSettings.SetInstance(gameSparksSettings);
        }

        private void OnDestroy()
        {
            // Destroys the whole GameObject holding GameSparksUnity, not just that component.
            Destroy(gameSparksUnity.gameObject);
        }
        
    }
}
