using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Global input switch, set to false on death so movement and hiding keys are ignored until the
    /// scene reloads.
    /// </summary>
    public static bool IsInputEnabled;

    // Start is called before the first frame update
    void Start()
    {
        IsInputEnabled = true;
    }
}
