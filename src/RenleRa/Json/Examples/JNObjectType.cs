namespace RenleRa.Json.Examples
{
    /// <summary>
    /// Which model an example object is.
    /// </summary>
    public enum JNObjectType
    {
        BaseClass
    }
}
