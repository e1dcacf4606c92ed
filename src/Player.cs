/*
 * Party member data with a static registry by name and a turn-order list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player
{
    public static Dictionary<string, Player> players = new Dictionary<string, Player>();
    /// <summary>
    /// Fixes turn order and HP text slots; PlayerManager sets it.
    /// </summary>
    public static List<string> playerOrder;
    public string playerName;
    public int attack;
    public int defense;
    public int hp;

    public void takeDamages(int damages)
    {
        // Same formula as for foes: 50 damage against defense 6 removes 8 hp.
        hp -= damages/defense;
    }
}
