// Replacement for the engine asset's CameraController, written from SwitchPlayer: it sets the
// main camera's orthographic size from the screen height and its reference pixels per unit.
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class CameraController : MonoBehaviour
    {
        public float ReferencePixelsPerUnit = 48f;
        public float HalfHeight;
        public float HalfWidth;

        public virtual void MakeCameraPixelPerfect()
        {
            Camera.main.orthographicSize = Screen.height / (2f * ReferencePixelsPerUnit);
        }

        public virtual void GetLevelBounds()
        {
            HalfHeight = Camera.main.orthographicSize;
            HalfWidth = HalfHeight * Screen.width / Screen.height;
        }
    }
}
