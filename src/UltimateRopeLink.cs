/*
 * Only carries the public ExtensibleKinematic flag; it has no behaviour of its own.
 */
using UnityEngine;

public class UltimateRopeLink : MonoBehaviour
{
    public bool ExtensibleKinematic;
}
