/*
 * Lists the kinds of value a grid information entry can hold.
 */
namespace UnityEngine.Tilemaps
{
    [System.Serializable]
    internal enum GridInformationType
    {
        Integer,
        String,
        Float,
        Double,
        UnityObject,
        Color
    }
}
