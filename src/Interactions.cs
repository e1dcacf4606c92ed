/*
 * On a validate key press, picks the registered bijoutière foe for the fight and loads the Fight
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Interactions : MonoBehaviour
{
    public GameObject foe;

    private void Update()
    {
        if(Input.GetKeyDown(Controls.validate)){
            startFight();
        }
    }

    private void startFight()
    {
        // Foe.foes must already hold this entry, or the lookup throws KeyNotFoundException.
        Cursor.foe = Foe.foes["bijoutière"];
        SceneManager.LoadScene("Fight");
    }

}
