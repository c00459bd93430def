/*
 * On start, always shows this object's Image and hides the object assigned to temptext, whatever
 * the saved settings are.
 */
using UnityEngine;
using UnityEngine.UI;


public class adenabled : MonoBehaviour
{

    public GameObject temptext;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Image>().enabled = true;
        temptext.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
