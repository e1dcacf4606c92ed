/*
 * Lists each player's items by player name and runs an item by calling the same-named method
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Items
{
    public static Dictionary<string, string[]> items = new Dictionary<string, string[]>
    {
        {"Mushi", new []{ 
            "Item1"
        }}
        , {"Kabuto", new []{
            "Item1"
        }}
    }

    ;

    public static void Use(string itemName)
    {
        
        string i = itemName.Replace(" ", "");
        // Spaces are stripped, and the result must match a private static parameterless method
        // here, e.g. "Item1" runs Item1.
        typeof(Items).GetMethod(i, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        
    }

    private static void Item1()
    {
        Debug.Log("a");
    }


}
