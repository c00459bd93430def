// Stand-in for the native review prompt plug-in: CallMethod1 logs the request that would open the
// platform's rating dialog.
using UnityEngine;

public class Bonjour : MonoBehaviour
{
    public void CallMethod1()
    {
        Debug.Log("Review prompt requested");
    }
}
