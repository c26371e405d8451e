public sealed class PageInfo {
    public string title = string.Empty;
    public string author = string.Empty;
    public string description = string.Empty;
    public string category = string.Empty;
    public string tags = string.Empty;
    public string notes = string.Empty;
}
