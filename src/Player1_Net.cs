/*
 * Player1 subclass that adds nothing, so it behaves as Player1.
 */
using UnityEngine;

public class Player1_Net : Player1
{
    
}
