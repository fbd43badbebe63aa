/*
 * lastnode and nextnode link items into a doubly linked chain.
 */
using UnityEngine;

public class CircleItem : MonoBehaviour
{
    public CircleItem lastnode;
    public CircleItem nextnode;
}
