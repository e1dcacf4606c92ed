/*
 * Switches the fight screen's panels and shows the foe and messages. Start finds the foe sprite,
 * dialogue text and dropdown menu by object name and stores them in static fields, so the static
 * methods work from other classes once Start has run. Cursor calls ShowDropdown and
 * backToFightMenu to swap between the top menu and the skill or item list.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightSceneManager : MonoBehaviour
{
    public GameObject fightMenu;
    public GameObject dropDown;
    public static SpriteRenderer foeSprite;
    public static Text dialogue;
    public static GameObject dropdownMenu;

    void Start()
    {
        foeSprite = GameObject.Find("Foe").GetComponent<SpriteRenderer>();
        // Must come after the foeSprite lookup; it reads Cursor.foe, which must already be set.
        changeFoeSprite();
        dialogue = GameObject.Find("Dialogue").GetComponent<Text>();
        dropdownMenu = GameObject.Find("DropdownMenu");
    }
    public void ShowDropdown()
    {
        fightMenu.SetActive(false);
        dropDown.SetActive(true);
    }
    public void backToFightMenu()
    {
        dropDown.SetActive(false);
        fightMenu.SetActive(true);
    }

    public static void changeFoeSprite()
    {
        string name = Cursor.foe.foeName;
        // Loads from Resources at Sprites/<foe name>, so each foe name needs a matching sprite
        // asset.
        Sprite sprite = Resources.Load<Sprite>("Sprites/" + name);
        foeSprite.sprite = sprite;
    }

    public static void message(string message)
    {
        dropdownMenu.SetActive(false);
        dialogue.text = message;
    }

    
}
