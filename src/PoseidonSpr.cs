/*
 * Timed attack buff: SetData adds the skill's hrunt to the player's extraattack, and after
 * continuetime seconds DelDestroy subtracts the same amount and removes this object.
 */
using UnityEngine;
using DG.Tweening;
public class PoseidonSpr : MonoBehaviour {
    private SkillStruct skillinfo;
    public void SetData(int _id) {
        skillinfo = SkillData._instance.GetSkillInfo(_id);
        // An unknown id adds nothing and schedules no removal.
        if (skillinfo!=null) {
            GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>().extraattack += skillinfo.hrunt;
            Invoke("DelDestroy",skillinfo.continuetime);
        }
    }

    private void DelDestroy() {
        GameObject.FindGameObjectWithTag("Player").GetComponent<playerStates>().extraattack -= skillinfo.hrunt;
        Destroy(gameObject);
    }
}
