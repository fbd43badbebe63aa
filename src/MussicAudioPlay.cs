/*
 * Lets an object ask for its fly and death sounds, which MussicCol plays at the object's current
 * position when playtype is fl.
 */
using UnityEngine;

public class MussicAudioPlay : MonoBehaviour {
    /// <summary>
    /// Picks the branch each Play method takes; fl is the only value that leads to a sound here.
    /// </summary>
    public audioype playtype;

    public void PlayFlyAudio() {
        if (playtype==audioype.fl) {
            MussicCol._instance.PlayflFlyMissic(transform.position);
        }else if (playtype==audioype.ml) {
            
        }
    }

    public void PlayDeathAudio() {
        if (playtype == audioype.fl) {
            MussicCol._instance.PlayflDeathAudio(transform.position);
        } else if (playtype == audioype.ml) {

        }
    }

    public void PlayFireAudio() {
        if (playtype == audioype.fl) {
            
        } else if (playtype == audioype.ml) {

        }
    }
}
