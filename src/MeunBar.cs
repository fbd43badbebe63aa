/*
 * Menu bar singleton whose button handlers each toggle one panel through that panel's singleton
 * TranState call; the arsenal button also plays the bow sound at the camera.
 */
using UnityEngine;

public class MeunBar : Singleton<MeunBar> {
    /// <summary>
    /// SetingUI and UISkillCol read these points as slide targets: a panel moves to downpoint when
    /// shown and to uppoint when hidden.
    /// </summary>
    public Transform uppoint;
    public Transform downpoint;

    public void On_Btn_RepairCastle() {
        UIHomeland._instance.TranState();
    }

    public void On_Btn_Arsenal() {
        MussicCol._instance.PlayWepaudio(Camera.main.transform.position);
        EquipmentUI._instance.TranState();
    }

    public void On_Btn_level() {
        LelevUI._instance.TransState();
    }

    public void On_Btn_Settings() {
        SetingUI._instance.TranState();
    }

    public void On_Btn_Dragonspectrum() {
        DragonspectrumUI._instance.TranState();
    }

    public void On_Btn_Grade() {

    }

}
