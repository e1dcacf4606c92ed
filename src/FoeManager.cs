/*
 * Fills the static Foe registry with two foes on Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class FoeManager : MonoBehaviour
{
    void Awake()
    {
        Dictionary <string, Foe> foes = Foe.foes;

        // The registry is static and outlives scene loads, so the foes are only added while it is
        // still empty.
        if (foes.Count == 0)
        {
            Foe foe = new Foe();
            foe.hp = 40;
            foe.attack = 5;
            foe.defense = 5;
            // This name is the key in Foe.foes and Skills.skills and part of the sprite path.
            foe.foeName = "souffleuse de verre";
            foes[foe.foeName] = foe;

            Foe foe2 = new Foe();
            foe2.hp = 40;
            foe2.attack = 5;
            foe2.defense = 5;
            foe2.foeName = "bijoutière";
            foes[foe2.foeName] = foe2;
        }
    }
}
