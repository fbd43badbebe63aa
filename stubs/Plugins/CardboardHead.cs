// Stand-in for Google Cardboard's CardboardHead (Cardboard SDK for Unity): turns its object with the head pose, which a host or test sets.
using UnityEngine;

public class CardboardHead : MonoBehaviour
{
    /// <summary>The head pose the headset reports (stand-in setters; identity looks straight ahead).</summary>
    public static Quaternion headRotation = Quaternion.identity;
    public static Vector3 headPosition = Vector3.zero;

    public bool trackRotation = true;
    public bool trackPosition = true;
    public Transform target;
    public bool updateEarly;
    public delegate void HeadUpdatedDelegate(GameObject head);
    public event HeadUpdatedDelegate OnHeadUpdated;
    bool updated;

    void Update() { updated = false; if (updateEarly) UpdateHead(); }
    void LateUpdate() { UpdateHead(); }

    void UpdateHead()
    {
        if (updated) return;
        updated = true;
        if (trackRotation)
        {
            if (target == null) transform.localRotation = headRotation;
            else transform.rotation = target.rotation * headRotation;
        }
        if (trackPosition)
        {
            if (target == null) transform.localPosition = headPosition;
            else transform.position = target.position + target.rotation * headPosition;
        }
        OnHeadUpdated?.Invoke(gameObject);
    }
}
