using UnityEngine;

public class NoNotchAdjust : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int direct = 1;

    void OnEnable()
    {
        if (NotchAdjust.isNotch)
        {
            // Overwrites offsetMax on every enable, e.g. direct -1 with notchWidth 60 gives (0,
            // -60).
            gameObject.GetComponent<RectTransform>().offsetMax = new Vector2(0, direct * NotchAdjust.notchWidth);
        }
    }
}
