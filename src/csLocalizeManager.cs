using UnityEngine;

public class csLocalizeManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    private static string ST(string _string)
    {
        return _string;
    }
}
