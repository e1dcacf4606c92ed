/*
 * Holds skill names per player and per foe, and runs a skill by turning its name into the name of
 * a private static method here and invoking it by reflection. Player skills act on the foe passed
 * to Use, which is kept in a static field. Foe skills get null and hit a random player instead,
 * reading the attacker's stats from Foe.foes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Skills
{
    public static Dictionary<string, string[]> skills = new Dictionary<string, string[]>
    {
        {"Mushi", new []{ 
            "Seduction",
            "Bondage",
            "Swarm of Hoplia Coerulea",
            "Belittling"
        }}
        , {"Kabuto", new []{
            "Knife throw",
            "Knock out",
            "Shoots",
            "Firecracker"
        }}
        ,{"souffleuse de verre", new[]{
            "Graphites"
            }
        },
        {"bijoutière", new[]{
            "La parure",
            "Perce-oreille"
            }
        }
    };

    /// <summary>
    /// Overwritten by every Use call, so it only refers to the target of the skill being run.
    /// </summary>
    private static Foe foe;

    public static void Use(string skillName, Foe _foe)
    {
        foe = _foe;
        // Spaces and hyphens are removed, e.g. "Knife throw" becomes Knifethrow and
        // "Perce-oreille" becomes Perceoreille.
        string s = skillName.Replace(" ", "");
        s = s.Replace("-", "");
        typeof(Skills).GetMethod(s, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
    }

    private static void Seduction()
    {
        // Only the first seduction applies: attack 5 becomes 5 * 3 / 4 = 3 with integer division.
        if (!foe.isSeducted)
        {
            foe.isSeducted = true;
            foe.attack = foe.attack * 3 / 4;
        }
    }

    private static void Bondage()
    {
        // Mushi's attack 4 times 5 is 20, which against defense 5 removes 4 hp.
        foe.takeDamages(Player.players["Mushi"].attack * 5);
    }

    private static void SwarmofHopliaCoerulea()
    {
        Debug.Log("c");
    }

    private static void Belittling()
    {
        Debug.Log("d");
    }

    private static void Knifethrow()
    {
        // Kabuto's attack 6 times 10 is 60, which against defense 5 removes 12 hp.
        foe.takeDamages(Player.players["Kabuto"].attack * 10);
    }

    private static void Knockout()
    {
        Debug.Log("f");
    }

    private static void Shoots()
    {
        Debug.Log("g");
    }

    private static void Firecracker()
    {
        Debug.Log("h");
    }

    //skill foe

    private static void Graphites()
    {

        // With ints, Random.Range excludes the maximum, so the index runs from 0 to Count - 1 in
        // playerOrder.
        int index = UnityEngine.Random.Range(0, Player.players.Count);
        Player.players[Player.playerOrder[index]].takeDamages(Foe.foes["souffleuse de verre"].attack*10);
    }

    private static void Laparure()
    {
        int index = UnityEngine.Random.Range(0, Player.players.Count);
        // This registry entry is the same object as Cursor.foe, so a seduced bijoutière hits with
        // attack 3: 30 / 6 = 5 hp off Mushi.
        Player.players[Player.playerOrder[index]].takeDamages(Foe.foes["bijoutière"].attack * 10);
    }

    private static void Perceoreille()
    {
        int index = UnityEngine.Random.Range(0, Player.players.Count);
        Player.players[Player.playerOrder[index]].takeDamages(Foe.foes["bijoutière"].attack * 10);
    }


}
