using UnityEngine;

/// <summary>
/// Has no behaviour of its own; hiding spots are recognised by the "cachette" tag.
/// </summary>
public class ZoneCacher : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
