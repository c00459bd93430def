 using MoreMountains.CorgiEngine;
 using MoreMountains.Tools;
 using MoreMountains.InventoryEngine;
 using UnityEngine;
 using MoreMountains.MMInterface;
 
namespace MoreMountains.CorgiEngine
{
 public class speedrunenable : MonoBehaviour
 {
     // Start is called before the first frame update
     void Start()
     {
        
     }
 
     void OnEnable()
     {
         
     }
 
     // Update is called once per frame
     void Update()
     {
 
     }
 }
}
