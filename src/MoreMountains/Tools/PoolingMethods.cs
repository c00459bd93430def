namespace MoreMountains.Tools
{ 
    /// <summary>
    /// Methods of spawning a new object
    /// </summary>
    public enum PoolingMethods
    {
        OriginalOrder,
        OriginalOrderSequential,
        RandomBetweenObjects,
        RandomPoolSizeBased
    }
}
