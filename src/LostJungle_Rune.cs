/*
 * HP pickup. On Start it rises 1 unit over 1.2 s, and iTween then calls StartTrace. StreamerTrace
 * flies it each frame toward the screen position of the object named "icon_hp" until it is within
 * 0.1 units. It then punches the icon's scale, heals the player and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LostJungle_Rune : MonoBehaviour
{
    private Camera m_camera;
    public GameObject m_icon;

    // Use this for initialization
    void Start()
    {
        m_camera = Camera.main;
        m_icon = GameObject.Find("icon_hp");

        Hashtable args = new Hashtable();
        args.Add("position", gameObject.transform.position + new Vector3(0, 1f, 0));
        args.Add("time", 1.2f);
        args.Add("oncomplete", "StartTrace");
        args.Add("easeType", iTween.EaseType.easeInOutQuad);
        iTween.MoveTo(gameObject, args);
    }

    private void StartTrace()
    {
        StartCoroutine(StreamerTrace());
    }

    IEnumerator StreamerTrace()
    {
        Vector3 streamerScreenPoint = m_camera.WorldToScreenPoint(gameObject.transform.position);
        Vector3 targetWorldPoint;
        do
        {
            // The icon's position is read as screen coordinates. The rune's starting screen depth
            // is reused so the target keeps the same distance from the camera.
            Vector3 targetScreenPoint = new Vector3(m_icon.transform.position.x, m_icon.transform.position.y,
                streamerScreenPoint.z);
            targetWorldPoint = m_camera.ScreenToWorldPoint(targetScreenPoint);
            // MoveUpdate eases a little toward the target each frame; because the target is
            // recomputed each frame, it tracks camera motion.
            iTween.MoveUpdate(gameObject, targetWorldPoint, 1f);
            yield return new WaitForEndOfFrame();
        } while (Vector3.Distance(gameObject.transform.position, targetWorldPoint) > 0.1f);

        iTween.PunchScale(m_icon, new Vector3(0.3f, 0.3f, 0f), 1);
        // The integer Random.Range excludes its upper bound, so the heal is 15 to 24. It goes
        // through ChangeHP, so overhealing raises the maximum HP.
        GameObject.Find("player").GetComponent<LostJungle_PlayerController>().ChangeHP(15 + Random.Range(0, 10));
        Destroy(gameObject);
    }
}
