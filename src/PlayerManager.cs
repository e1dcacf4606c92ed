/*
 * Creates the two party members and their turn order on Awake, only while the static registry is
 * still empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Awake()
    {
        Dictionary <string, Player> players = Player.players;

        // The registry is static and survives scene loads, so this runs only the first time.
        if (players.Count == 0)
        {
            Player Mushi = new Player();
            Mushi.playerName = "Mushi";
            Mushi.hp = 100;
            Mushi.attack = 4;
            Mushi.defense = 6;

            // The key must equal playerName, since Cursor looks up players, skills and items by
            // the displayed name.
            players["Mushi"] = Mushi;

            Player kabuto = new Player();
            kabuto.hp = 100;
            kabuto.attack = 6;
            kabuto.defense = 4;
            kabuto.playerName = "Kabuto";

            players["Kabuto"] = kabuto;

            // Mushi acts first, then Kabuto; this also orders the HP texts.
            List <string>order = new List<string>();
            order.Add("Mushi");
            order.Add("Kabuto");
            Player.playerOrder = order;
        }
    }
}
