/*
 * Declares a component with no fields or methods, so adding it to an object changes nothing by
 * itself.
 */
using UnityEngine;

public class FloowPlayer : MonoBehaviour {
}
