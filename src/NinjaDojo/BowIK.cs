/*
 * Bends a bow so its limbs follow the string. While aiming, the nock tracks the drawing hand.
 * After the shot, iTween eases the nock back to its rest position. Each frame the law of cosines
 * turns the current nock-to-bow distance into the angle of each limb base, so the limbs bend as
 * the string is drawn.
 */
using System.Collections;
using UnityEngine;

namespace NinjaDojo
{
    public class BowIK : MonoBehaviour
    {
        public GameObject m_bow;
        public GameObject m_armUpBase;
        public GameObject m_armDownBase;

        public GameObject m_armUp;
        public GameObject m_armDown;
        public GameObject m_nock;

        public GameObject m_handPoint;
        private Vector3 m_initNockPosition;

        public ShootArrow m_shootArrow;

        private float halfStringLength;
        private float stringSpace;
        private float armUpLength;
        private float armDownLength;
        private Hashtable args;
        void Awake()
        {
            // The rest position is saved in Awake, before Update can move the nock. This is the
            // target the nock returns to after a shot.
            m_initNockPosition = m_nock.transform.localPosition;
            args = new Hashtable();
            args.Add("position", m_initNockPosition);
            // Time 1 with islocal true makes MoveUpdate approach the saved local position over
            // about one second.
            args.Add("time", 1);
            args.Add("islocal", true);
        }
        // Use this for initialization
        void Start()
        {
            // The string is treated as two equal halves, from each limb tip to the nock; that half
            // length is one side of each triangle.
            halfStringLength = (m_armUp.transform.position - m_armDown.transform.position).magnitude / 2;
            stringSpace = (m_nock.transform.position - m_bow.transform.position).magnitude;
            armUpLength = (m_armUp.transform.position - m_armUpBase.transform.position).magnitude;
            armDownLength = (m_armDown.transform.position - m_armDownBase.transform.position).magnitude;
        }

        void Update()
        {
            // The shootArrow flag picks the mode: before the shot the nock is snapped to the hand,
            // afterwards it is eased home.
            if (!m_shootArrow.isShoot)
            {
                m_nock.transform.position = m_handPoint.transform.position;
            }
            else
            {
                iTween.MoveUpdate(m_nock, args);
            }

            // Recomputed every frame from the nock's current position, so the limb angles follow
            // the draw.
            float stringSpace = (m_nock.transform.position - m_bow.transform.position).magnitude;

            // Law of cosines on the triangle of nock-to-bow distance, limb length and half string:
            // the angle at the bow between the nock line and the limb, in degrees.
            float angleUp = Mathf.Acos((stringSpace * stringSpace + armUpLength * armUpLength - halfStringLength * halfStringLength) / (2 * stringSpace * armUpLength)) * Mathf.Rad2Deg;

            float angleDown = Mathf.Acos((stringSpace * stringSpace + armDownLength * armDownLength - halfStringLength * halfStringLength) / (2 * stringSpace * armDownLength)) * Mathf.Rad2Deg;

            // The two limbs are mirrored: the upper base is turned by angle minus 180 and the
            // lower by 180 minus angle.
            m_armUpBase.transform.localEulerAngles = new Vector3(90, 0, angleUp - 180);
            m_armDownBase.transform.localEulerAngles = new Vector3(90, 0, 180 - angleDown);
        }
    }
}
