/*
 * Constant tag strings for player, enemy and bullet objects.
 */
using UnityEngine;

public class Tags : MonoBehaviour{
    public const string player = "Player";    
    public const string ememy = "Enemy";
    public const string bullete = "Bullete";
}
