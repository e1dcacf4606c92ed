using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneChanger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            // The active scene name is checked again after the first load, but LoadScene takes
            // effect later, so one press can't switch twice.
            if(SceneManager.GetActiveScene().name == "Market")
            {
                SceneManager.LoadScene("Fight");
            }

            if (SceneManager.GetActiveScene().name == "Fight")
            {
                SceneManager.LoadScene("Market");
            }
        }
    }
}
