/*
 * Holds only the parent reference and has no behaviour of its own.
 */
using UnityEngine;

namespace FishingParty
{
    //鱼身上的碰撞体,parent是带FishObject的鱼
    public class LeafCollider : MonoBehaviour
    {
        public GameObject parent;
    }
}
