// Stand-in for Unity's Tilemap and TilemapRenderer, written from what the game's scripts call.
namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        public int refreshCount;

        public void RefreshAllTiles()
        {
            refreshCount++;
        }
    }

    public class TilemapRenderer : Renderer
    {
    }
}
