/*
 * Stores one object as XML in one file and reads it back. The constructor fixes the XmlSerializer
 * type and the path. SaveToFile reports success as a bool, and LoadFromFile returns the object or
 * null, which callers must cast to the type given at construction.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public sealed class SerializedSetting
{
    private XmlSerializer _serializer;
    private string _fileName;

    public SerializedSetting(Type dataType, string fileName)
    {
        _serializer = new XmlSerializer(dataType);
        _fileName = fileName;
    }

    public bool SaveToFile(object data)
    {
        FileStream stream = null;

        try
        {
            try
            {
                // FileMode.Create overwrites an existing file, so an error during serializing can
                // leave it truncated. The catch then returns false, and finally still closes the
                // stream.
                stream = new FileStream(_fileName, FileMode.Create, FileAccess.Write);
                _serializer.Serialize(stream, data);
            }
            catch
            {
                return false;
            }
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
                stream.Dispose();
                stream = null;
            }
        }

        return true;
    }

    public object LoadFromFile()
    {
        if (File.Exists(_fileName))
        {
            FileStream stream = null;

            try
            {
                stream = new FileStream(_fileName, FileMode.Open, FileAccess.Read);

                XmlReaderSettings settings = new XmlReaderSettings();
                // A file that contains a DTD makes the reader throw. The catch turns that into
                // null, just as it does for malformed XML or a type mismatch.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    return _serializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
            }
        }

        return null;
    }
}
