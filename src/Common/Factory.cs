namespace Common
{
    /// <summary>
    /// Fills a ResourceManager's tables; ResourceManager.factories holds them.
    /// </summary>
    public delegate void Factory(ResourceManager resourceManager);
}
