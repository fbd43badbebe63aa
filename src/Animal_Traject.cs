/*
 * While the bow's keep flag is set, this predicts the arrow's flight each frame from this
 * transform with a TrajectoryPredictor, sizes the aim marker by the distance to the predicted hit
 * and moves the cube marker to the hit point. Otherwise, or when the hit is tagged plane, the cube
 * is parked at pos3.
 */
using UnityEngine;

public class Animal_Traject : MonoBehaviour
{
    private Transform launchPoint;
    public TrajectoryPredictor tp;
    public Transform cube;
    public Transform aim_tran;
    private float distance;
    private float scale;
    private ShootArrow shotArrow_c;
    private float force = 150f;

    private Vector3 pos3 = new Vector3(0, -10, 0);

    // Use this for initialization
    void Start()
    {
        launchPoint = transform;
        shotArrow_c = transform.parent.GetComponent<ShootArrow>();

        tp = this.gameObject.GetComponent<TrajectoryPredictor>();
        tp.drawDebugOnPrediction = true;
        tp.accuracy = 0.99f;
        tp.lineWidth = 0.03f;

        //图表模拟的精度
        tp.iterationLimit = 300;
    }

    // Update is called once per frame
    void Update()
    {
        // Launch speed is the ShootArrow power plus one, so a power of zero still gives a speed of
        // 1.
        force = shotArrow_c.GetPower() + 1;
        //调用此函数来开始轨迹模拟，Predict()需要轨迹的起点，方向和速度，还有重力。 
           if (BLECtrl_bow._instance.keep)
                    {
            tp.Predict3D(launchPoint.position, launchPoint.forward * force, Physics.gravity, 0);

            //计算准确落点
            distance = Vector3.Distance(tp.hitInfo3D.point, transform.position);
            // Marker scale grows linearly with distance: 35 units gives 1.5 and 10 units about
            // 0.43, clamped to 0.1..1.5.
            scale = distance * 1.5f / 35;
            scale = Mathf.Clamp(scale, 0.1f, 1.5f);
            aim_tran.localScale = new Vector3(scale, scale, scale);

            //准心
            if (tp.hitInfo3D.transform.tag != "plane")
            {
                cube.position = tp.hitInfo3D.point;
                cube.LookAt(transform.position);
            }
            else
            {
                if (cube.position != pos3)
                    cube.position = pos3;
            }
        }
        else
        {
            if (cube.position != pos3)
                cube.position = pos3;
        }
    }
}
