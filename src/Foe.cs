/*
 * Plain data for an enemy, plus a static registry of foes by name that FoeManager fills and
 * Interactions, Cursor and Skills read.
 */
using System.Collections.Generic;
using UnityEngine;

public class Foe
{
    public string foeName;
    public int attack;
    public int defense;
    public int hp;
    public static Dictionary<string, Foe> foes = new Dictionary<string, Foe>();
    public bool isSeducted =false;

    public void takeDamages(int damages)
    {
        // Integer division by defense: 20 damage against defense 5 removes 4 hp, and a defense of
        // 0 throws DivideByZeroException.
        hp -= damages/defense;
    }


}
