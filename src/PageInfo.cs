/// <summary>
/// Plain record of descriptive text fields for a page, each starting as an empty string rather than
/// null.
/// </summary>
public sealed class PageInfo {
    public string title = string.Empty;
    public string appName = string.Empty;
    public string version = string.Empty;
    public string pageUrl = string.Empty;
    public string tags = string.Empty;
    public string notes = string.Empty;
}
