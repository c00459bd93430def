 using MoreMountains.CorgiEngine;
 using MoreMountains.Tools;
 using MoreMountains.InventoryEngine;
 using UnityEngine;
 using MoreMountains.MMInterface;
 
namespace MoreMountains.CorgiEngine
{
 public class switchenable : MonoBehaviour
 {
     // Start is called before the first frame update
     void Start()
     {
         if(PlayerPrefs.GetInt("speedrun")==1)
                 {
                     
                     gameObject.GetComponent<MMSwitch>().SwitchState();
                 }
     }
 
     void OnEnable()
     {
         
     }

     public void SpeedrunOn() { PlayerPrefs.SetInt("speedrun", 1); }

     public void SpeedrunOff() { PlayerPrefs.SetInt("speedrun", 0); }
 
     // Update is called once per frame
     void Update()
     {
 
     }
 }
}
