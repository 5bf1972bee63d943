namespace Framework.Registry
{
    /// <summary>
    /// Windows compatibility layers that CRegistryHelper.SetCompatibilityMode writes by name.
    /// </summary>
    public enum CCompatibilityMode
    {
        WIN7RTM
    }
}
