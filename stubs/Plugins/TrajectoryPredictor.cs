// Stand-in for the Trajectory Predictor asset: simulates a ballistic path step by step and records where it first hits a collider (Physics.Raycast per segment).
using System.Collections.Generic;
using UnityEngine;

public class TrajectoryPredictor : MonoBehaviour
{
    public bool drawDebugOnPrediction;
    /// <summary>0..1: higher is finer; the time step is (1 - accuracy) seconds, at least 1 ms.</summary>
    public float accuracy = 0.985f;
    public float lineWidth = 0.025f;
    public int iterationLimit = 150;
    public LayerMask raycastMask = ~0;
    /// <summary>The first hit of the last prediction (default when it hit nothing).</summary>
    public RaycastHit hitInfo3D;
    public bool hitSomething;
    public readonly List<Vector3> predictionPoints = new List<Vector3>();

    public void Predict3D(Vector3 startPos, Vector3 velocity, Vector3 gravity, float linearDrag = 0f)
    {
        float dt = Mathf.Max(0.001f, 1f - accuracy);
        predictionPoints.Clear();
        predictionPoints.Add(startPos);
        hitInfo3D = default(RaycastHit);
        hitSomething = false;
        Vector3 pos = startPos, vel = velocity;
        for (int i = 0; i < iterationLimit; i++)
        {
            vel += gravity * dt;
            vel *= Mathf.Clamp01(1f - linearDrag * dt);
            Vector3 step = vel * dt;
            float len = step.magnitude;
            if (len > 0f && Physics.Raycast(new Ray(pos, step / len), out RaycastHit hit, len, raycastMask))
            {
                hitInfo3D = hit; hitSomething = true;
                predictionPoints.Add(hit.point);
                break;
            }
            pos += step;
            predictionPoints.Add(pos);
        }
        if (drawDebugOnPrediction)
            for (int i = 1; i < predictionPoints.Count; i++) Debug.DrawLine(predictionPoints[i - 1], predictionPoints[i], Color.red);
    }
}
