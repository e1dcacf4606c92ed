using UnityEngine;

public class Controls : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shared static key bindings read by every input script, so changing one here remaps it in
    /// both the market and the fight.
    /// </summary>
    public static KeyCode right = KeyCode.RightArrow;
    public static KeyCode left = KeyCode.LeftArrow;
    public static KeyCode up = KeyCode.UpArrow;
    public static KeyCode down = KeyCode.DownArrow;
    public static KeyCode validate = KeyCode.Return;
    public static KeyCode cancel = KeyCode.Backspace;

}
