/*
 * Animates two objects on a menu: moveObj eases toward a random local target and picks a new one
 * on arrival, while followObj eases after moveObj and trails behind it. Start also sets the mode
 * labels and button sprite for English or Chinese, and picks the first target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ShootingRace
{
    public class RandomPointMove : MonoBehaviour
    {

        public Image bt;
        public Text danren;
        public Text shuanren;
        public Sprite chinese;
        public Sprite english;

        public float moveSpeed = 1f;
        public float followSpeed = 1.3f;

        public Transform moveObj;
        public Transform followObj;
        public float followDis;
        public float moveDis;
        Vector3 screenPoint;

        // Use this for initialization
        void Start()
        {

            if (ArCher_PlayerState.Instance.Language == "English")
            {
                danren.GetComponent<Text>().text = "Single";
                shuanren.GetComponent<Text>().text = "Double";
                bt.GetComponent<Image>().sprite = english;
				bt.GetComponent<Image>().SetNativeSize();
            }
            else if(ArCher_PlayerState.Instance.Language == "Chinese")
            {
                danren.GetComponent<Text>().text = "单人模式";
                shuanren.GetComponent<Text>().text = "双人模式";
                bt.GetComponent<Image>().sprite = chinese;
				bt.GetComponent<Image>().SetNativeSize();
            }

            RandomScreenPoint();
        }

        // Update is called once per frame
        void Update()
        {
            // Lerp with deltaTime * moveSpeed covers a share of the remaining gap each frame, so
            // motion slows near the target; moveDis is the arrival radius that triggers a new
            // target. At moveSpeed 1 and 60 fps, each frame covers about 1/60 of the gap.
            if ((moveObj.localPosition - screenPoint).magnitude > moveDis)
            {
                Vector3 pos = Vector3.Lerp(moveObj.localPosition, screenPoint, Time.deltaTime * moveSpeed);
                // z is forced to 0 so only x and y change.
                moveObj.localPosition = new Vector3(pos.x, pos.y, 0);
            }
            else
            {
                RandomScreenPoint();
            }
            // The follower stops moving once it is within followDis of moveObj.
            if ((followObj.localPosition - moveObj.localPosition).magnitude > followDis)
            {
                Vector3 pos = Vector3.Lerp(followObj.localPosition, moveObj.localPosition, Time.deltaTime * followSpeed);
                followObj.localPosition = new Vector3(pos.x, pos.y, 0);
            }
        }

        private void RandomScreenPoint()
        {
            // Each axis ranges from minus to plus the full screen size in pixels, used directly as
            // local coordinates.
            screenPoint = new Vector3(UnityEngine.Random.Range(-Screen.width, Screen.width), UnityEngine.Random.Range(-Screen.height, Screen.height), 0);
        }
    }
}
