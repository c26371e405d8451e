/*
 * Fetches an XML feed once, during construction, and answers update queries from it. Load requests
 * the URL, parses the body with the given encoding and binds the root element's namespace to
 * xmlPrefix. GetUpdateInfo finds the entry for a key with a prefixed XPath and copies its sibling
 * elements into a PageInfo, and CheckForUpdate compares that version with the assembly's own and
 * reports the outcome in message boxes. A failed or skipped load leaves the document empty, so
 * every lookup then returns a default PageInfo.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net;
using System.Text;
using System.Reflection;

/// <summary>
/// 新バージョンが存在するかどうか確認します。
/// </summary>
public sealed class UpdateChecker
{
    Assembly assembly = null;
    string url = null;
    Encoding enc;
    XmlNamespaceManager nsmgr;
    XmlDocument doc = new XmlDocument();
    /// <summary>
    /// XPath 1.0 matches namespaced elements only through a prefix, so every query embeds this one
    /// after Load binds it to the feed's root namespace.
    /// </summary>
    string xmlPrefix = StringLookup.nt(686277502);

    public UpdateChecker(string url, Encoding enc)
    {
    this.assembly = Assembly.GetExecutingAssembly();
        this.url = url;
        this.enc = enc;
        // Both constructors end by calling Load, so the network request runs synchronously on the
        // calling thread while the object is being built.
        Load();
    }

    public UpdateChecker(Assembly assembly, string url, Encoding enc)
    {
        // Version checks use this assembly's version, so passing a different assembly checks that
        // one instead of the running code.
        this.assembly = assembly;
        this.url = url;
        this.enc = enc;
        Load();
    }

    public PageInfo GetUpdateInfo(string key)
    {
        PageInfo info = new PageInfo();
        // An empty document means Load failed or was skipped, and checking it first also keeps
        // nsmgr, which is set only on a successful load, from being used while null.
        if (doc.InnerXml != string.Empty)
        {
            string xpath =
                StringLookup.nt(686277445) +
                xmlPrefix +
                StringLookup.nt(686277452) +
                key +
                StringLookup.nt(686277409);
            // Only the first match is used; with no match, info keeps its defaults and gets no
            // title.
            XmlNode node = doc.SelectSingleNode(xpath, nsmgr);
            if (node != null)
            {
                //nodeを親要素に切り替え、子要素の値を登録
                info.title = key;
                node = node.ParentNode;
                // Children are matched by exact element name and unknown ones are ignored; when a
                // name repeats, the last value wins.
                foreach (XmlNode xnode in node.ChildNodes)
                {
                    string name = xnode.Name;
                    if (name == StringLookup.nt(686277416))
                    {
                        info.appName = xnode.InnerText;
                    }
                    else if (name == StringLookup.nt(686277429))
                    {
                        info.version = xnode.InnerText;
                    }
                    else if (name == StringLookup.nt(686277383))
                    {
                        info.pageUrl = xnode.InnerText;
                    }
                    else if (name == StringLookup.nt(686277389))
                    {
                        info.tags = xnode.InnerText;
                    }
                    else if (name == StringLookup.nt(686277402))
                    {
                        info.notes = xnode.InnerText;
                    }
                }
            }
        }
        return info;
    }

    public void CheckForUpdate(string key)
    {
        // The lookup string serves as the fallback caption and is still used by the error dialog
        // when the feed names the application.
        string msg, appName = StringLookup.nt(686285800);
        PageInfo info = GetUpdateInfo(key);
        // Any appName other than the empty string replaces the fallback caption.
        if (info.appName != string.Empty)
        {
            appName = info.appName;
        }

        try
        {
            Version current = this.assembly.GetName().Version;
            // A missing or malformed version string makes this throw, and the outer catch turns
            // that into the generic failure message.
            Version latest = new Version(info.version);
            if (0 <= current.CompareTo(latest))
            {
                msg = StringLookup.nt(686277348);
                MessageBox.Show(msg, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else //現在のバージョンより取得したバージョンの方が新しい場合
            {
                msg = StringLookup.nt(686277335);
                msg += StringLookup.nt(686277262);
                msg += StringLookup.nt(686277275) + latest.ToString();
                msg += StringLookup.nt(686285357);
                msg += StringLookup.nt(686277238) + info.tags;
                if (info.notes != string.Empty)
                {
                    msg += StringLookup.nt(686277262);
                    msg += info.notes;
                }
                // With a page URL the message asks Yes or No about opening it; without one it is
                // only informational.
                if (info.pageUrl != string.Empty)
                {
                    msg += StringLookup.nt(686277262);
                    msg += StringLookup.nt(686277203);
                    DialogResult result = MessageBox.Show(
                        msg,
                        appName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information
                    );
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Uri pageUri;
                            // Only an absolute http or https URI reaches Process.Start; any other
                            // value is skipped without a message.
                            if (Uri.TryCreate(info.pageUrl, UriKind.Absolute, out pageUri)
                                && (pageUri.Scheme == Uri.UriSchemeHttp || pageUri.Scheme == Uri.UriSchemeHttps))
                            {
                                System.Diagnostics.Process.Start(pageUri.AbsoluteUri);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure to open the page is shown here and does not reach the
                            // outer catch.
                            MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(msg, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        catch
        {
            // Any exception in the comparison or message path ends here, including one from a null
            // version string.
            msg = StringLookup.nt(686277174);
            MessageBox.Show(msg, StringLookup.nt(686285800), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    private void Load()
    {
        // The download runs only when the URL starts with the lookup prefix; otherwise doc stays
        // empty.
        if (url.StartsWith(StringLookup.nt(686284271)))
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                // Any status other than 200 skips parsing and leaves doc empty.
                if (response != null && response.StatusCode == HttpStatusCode.OK)
                {
                    Stream stream = response.GetResponseStream();
                    // Decodes with the encoding given to the constructor rather than the charset
                    // in the response headers, though a byte order mark in the body can still
                    // override it.
                    StreamReader reader = new StreamReader(stream, enc);
                    string xml = reader.ReadToEnd();
                    // A null resolver keeps LoadXml from fetching external DTDs or entities
                    // referenced by the downloaded text.
                    doc.XmlResolver = null;
                    doc.LoadXml(xml);
                    XmlNode root = doc.SelectSingleNode(StringLookup.nt(686284281));
                    nsmgr = new XmlNamespaceManager(doc.NameTable);
                    // If the root path matches nothing, root is null, and the resulting exception
                    // goes to the catch below, which empties doc.
                    nsmgr.AddNamespace(xmlPrefix, root.NamespaceURI);
                    reader.Close();
                    stream.Close();
                }
                response.Close();
            }
            catch
            {
                // A partly loaded document is dropped, so it stays empty as GetUpdateInfo expects.
                doc.RemoveAll();
                if (response != null)
                {
                    response.Close();
                }
            }
        }
    }
}
