/*
 * Three cursor events: CursorDown is 0 and CursorClick is 1, sharing one line, and CursorEnter is
 * 2.
 */
using UnityEngine;

namespace NinjaDojo
{
    public enum CursorEvent
    {
        CursorDown,CursorClick,
        CursorEnter
    }
}
