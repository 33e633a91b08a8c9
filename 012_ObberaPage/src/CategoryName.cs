namespace Obbera.Page
{
    /// <summary>
    /// all existing categories
    /// </summary>
    public enum CategoryName
    {
        System,
        Device,
        Analyze,
        Settings
    }


    
}
