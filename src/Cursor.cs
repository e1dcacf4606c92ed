/*
 * Drives the fight screen's cursor through a two-level menu. The top row chooses between attack
 * and items, and a three-slot scrolling list then picks which skill or item the current player
 * uses. Each frame, Update runs either Menu or Dropdown according to the static state, then
 * refreshes all HP texts. Choosing an entry calls Skills.Use or Items.Use and passes the turn to
 * the next player in Player.playerOrder. After the last player, the foe plays its first skill and
 * the turn returns to the first player. FightSceneManager swaps the visible panels, and Cursor.foe
 * must be set before this scene starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Cursor : MonoBehaviour
{
    public enum State { MENU, ATTACK, ITEMS};
    public static State state;
    public static GameObject options;
    public static Foe foe;
    public Text foeHp;
    /// <summary>
    /// Screen position of each named cursor spot; position holds the key of the spot the cursor is
    /// on now.
    /// </summary>
    private Dictionary<string, Vector2> positions = new Dictionary<string, Vector2>();
    private string position;
    public Text[] playersHp;
    public FightSceneManager fightSceneManager;
    /// <summary>
    /// The full list being browsed; dropDownIndex is the selected entry in it, not the visible
    /// slot, so it can exceed 2 once the list scrolls.
    /// </summary>
    string[] dropDownContent;
    int dropDownIndex;
    public Text[] dropDownTexts;
    public GameObject[] dropDownArrows;
    public Text playerName;
    /// <summary>
    /// Index into Player.playerOrder of the player whose turn it is.
    /// </summary>
    int playerIndex;
    
    private void Start()
    {
        position = "Attack";
        // Relies on PlayerManager having already filled Player.players and Player.playerOrder.
        playerName.text = Player.players[Player.playerOrder[playerIndex]].playerName;
        
        state = State.MENU;
        float x = transform.position.x;
        float y = transform.position.y;
        // Dropdown1 shares Attack's spot, each later slot sits 0.2 lower, and Items is one unit to
        // the right.
        positions.Add("Attack", new Vector2(x, y));
        positions.Add("Items", new Vector2(x + 1, y));
        positions.Add("Dropdown1", new Vector2(x, y));
        positions.Add("Dropdown2", new Vector2(x, y - 0.2f));
        positions.Add("Dropdown3", new Vector2(x, y - 0.4f));
        
    }

    private void Update()
    {
        if(state == State.MENU)
        {
            Menu();
        } else if (state ==  State.ATTACK || state == State.ITEMS)
        {
            Dropdown();
        }
        updateHp();
    }

    private void Menu()
    {

        if (Input.GetKeyDown(Controls.right))
        {
            position = "Items";
            transform.position = positions[position];
        }
        if (Input.GetKeyDown(Controls.left))
        {
            position = "Attack";
            transform.position = positions[position];
        }
        if (Input.GetKeyDown(Controls.validate))
        {
            if(position == "Attack")
            {
                // Skills and items are keyed by the displayed player name, so that text must match
                // the keys in Skills.skills and Items.items.
                dropDownContent = Skills.skills[playerName.text];
                state = State.ATTACK;
            } else if (position == "Items")
            {
                dropDownContent = Items.items[playerName.text];
                state = State.ITEMS;
            }

            // Fills up to three visible slots and blanks any slot the list is too short for.
            if(dropDownContent.Length != 0)
            {
                dropDownTexts[0].text = dropDownContent[0];
            } else
            {
                dropDownTexts[0].text = "";
            }

            if (dropDownContent.Length > 1)
            {
                dropDownTexts[1].text = dropDownContent[1];
            } else
            {
                dropDownTexts[1].text = "";
            }

            if (dropDownContent.Length > 2)
            {
                dropDownTexts[2].text = dropDownContent[2];
            } else
            {
                dropDownTexts[2].text = "";
            }

            
            // Every opened list starts with its first entry selected on the top slot.
            dropDownIndex = 0;
            fightSceneManager.ShowDropdown();
            position = "Dropdown1";
            transform.position = positions[position];
        }
    }

    private void Dropdown()
    {
        if (Input.GetKeyDown(Controls.up))
        {
            if(dropDownIndex > 0)
            {
                dropDownIndex--;
                // On the top slot, moving up scrolls instead: the texts show entries index to
                // index+2 and the cursor stays put.
                if(position == "Dropdown1")
                {
                    dropDownTexts[0].text = dropDownContent[dropDownIndex];
                    dropDownTexts[1].text = dropDownContent[dropDownIndex + 1];
                    dropDownTexts[2].text = dropDownContent[dropDownIndex + 2];
                } else
                {
                    // The last character is '1' to '3', and subtracting 49 (the code of '1') gives
                    // the slot one higher, e.g. "Dropdown3" gives 51 - 49 = 2, so "Dropdown2".
                    position = "Dropdown" + (position[position.Length - 1] - 49).ToString();
                    transform.position = positions[position];
                }

            }

        }
        if (Input.GetKeyDown(Controls.down))
        {
            if(dropDownIndex < dropDownContent.Length - 1)
            {
                dropDownIndex++;
                // On the bottom slot, moving down scrolls so the newly selected entry is the last
                // one visible.
                if (position == "Dropdown3")
                {
                    dropDownTexts[0].text = dropDownContent[dropDownIndex - 2];
                    dropDownTexts[1].text = dropDownContent[dropDownIndex - 1];
                    dropDownTexts[2].text = dropDownContent[dropDownIndex];
                }
                else
                {

                    // Subtracting 47 gives the slot one lower, e.g. "Dropdown1" gives 49 - 47 = 2,
                    // so "Dropdown2".
                    position = "Dropdown" + (position[position.Length - 1] - 47).ToString();

                    transform.position = positions[position];
                }
            }
        }

        // Index minus the zero-based slot is the entry shown on top; above zero means entries are
        // hidden above, e.g. index 3 on Dropdown3 gives 3 - 2 = 1.
        if(dropDownIndex - (position[position.Length-1] - 49) > 0)
        {
            dropDownArrows[0].SetActive(true);
        } else
        {
            dropDownArrows[0].SetActive(false);
        }

        // The down arrow shows when more than three entries remain below the top visible one; with
        // four entries and top at 0, 0 < 1 shows it.
        if(dropDownIndex - (position[position.Length - 1] - 49) < dropDownContent.Length - 3)
        {
            dropDownArrows[1].SetActive(true);
        }else
        {
            dropDownArrows[1].SetActive(false);
        }

        // Menu switched state on a key-down, so validate here only fires on a fresh press in a
        // later frame.
        if (Input.GetKeyDown(Controls.validate))
        {
            if (state == State.ATTACK)
            {
                Skills.Use(dropDownContent[dropDownIndex], foe);
            }
            if (state == State.ITEMS)
            {
                Items.Use(dropDownContent[dropDownIndex]);
            }
            // Compares with Player.players.Count while indexing playerOrder, so both must hold the
            // same players.
            if (playerIndex < Player.players.Count - 1)
            {
                playerIndex++;
                playerName.text = Player.players[Player.playerOrder[playerIndex]].playerName;
                backToMenu();
            } else
            {
                foeTurn();
            }
        }

        // Returns to the top menu without using the turn; the same player keeps acting.
        if (Input.GetKey(Controls.cancel))
        {
            backToMenu();
        }
        
    }

    /// <summary>
    /// Hides the list, shows the top menu and puts the cursor back on Attack.
    /// </summary>
    private void backToMenu()
    {
        fightSceneManager.backToFightMenu();
        position = "Attack";
        transform.position = positions[position];
        state = State.MENU;
    }

    private void foeTurn()
    {
        // The foe always uses the first skill listed under its name; it gets no foe argument
        // because foe skills target Player.players directly.
        Skills.Use(Skills.skills[foe.foeName][0], null);
        playerIndex = 0;
        playerName.text = Player.players[Player.playerOrder[playerIndex]].playerName;
        backToMenu();
    }

    private void updateHp()
    {
        // HP texts follow playerOrder, so playersHp needs at least one Text per player.
        foeHp.text = foe.hp.ToString();
        for (int i = 0; i < Player.players.Count; i++)
        {
            playersHp[i].text = Player.players[Player.playerOrder[i]].hp.ToString();
        }
    }
}
