/*
 * A singleton holding the first CircleItem of a linked chain of items.
 */
using UnityEngine;

public class circleRoto : Singleton<circleRoto> {

    public  CircleItem headTrans;
}
