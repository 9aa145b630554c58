/*
 * Static helpers that round-trip objects, arrays and lists through XmlSerializer, either as an
 * in-memory UTF-8 string or as a file. Each method builds a serializer for the object's runtime
 * type or for T, T[] or List<T>, opens a stream, serializes or deserializes, and then closes the
 * stream. A reader must be given the type that the matching writer used, because the expected root
 * element is derived from that type.
 */
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// XML对象转换
/// </summary>
public class XmlConverter
{
    #region Object与Xml内容之间的转换
    /// <summary>
    /// 将对象转换成Xml字符串
    /// 注意：对象属性中如果有数组，请初始化，否则数组中的内容将无法正确生成
    /// </summary>
    public static string ConvertObjectToXmlString(object obj)
    {
        string result = "";
        MemoryStream Stream = new MemoryStream();
        // GetType takes the runtime type, so a null obj throws here, and a derived instance is
        // written under its own type's root element.
        XmlSerializer xmldes = new XmlSerializer(obj.GetType());
        xmldes.Serialize(Stream, obj);
        // GetBuffer returns the stream's whole internal array, which can be longer than the data
        // written, so decoding is limited to Stream.Length bytes.
        result = Encoding.GetEncoding("utf-8").GetString(Stream.GetBuffer(), 0, (int)Stream.Length);
        Stream.Close();
        return result;
    }

    /// <summary>
    /// 将Xml字符串转换成一个对象
    /// </summary>
    public static T ConvertXmlStringToObject<T>(string str)
    {
        //将Xml字符串转换成Stream流
        byte[] _mybyte = Encoding.GetEncoding("utf-8").GetBytes(str);
        MemoryStream ms = new MemoryStream(_mybyte);
        // Deserialize throws InvalidOperationException when the XML's root element does not match
        // what T expects.
        XmlSerializer xmldes = new XmlSerializer(typeof(T));
        //将Stream流通过Deserialize转换成Object对象
        T result = (T)xmldes.Deserialize(ms);
        ms.Close();
        return result;
    }
    #endregion

    /// <summary>
    /// 将对象转换成xml文件
    /// </summary>
    public static void ConvertObjectToXmlFile(object obj, string fileName)
    {
        // The settings produce tab-indented UTF-8 output, unlike the string and array writers,
        // which use the serializer's defaults.
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        settings.IndentChars = "\t";
        settings.Encoding = Encoding.UTF8;
        // FileMode.Create overwrites any existing file.
        FileStream fs = new FileStream(fileName, FileMode.Create);
        XmlWriter xw = XmlWriter.Create(fs, settings);
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        serializer.Serialize(xw, obj);
        fs.Close();
    }

    /// <summary>
    /// 将一个xml文件转换成T对象
    /// </summary>
    public static T ConvertXmlFileToObject<T>(string fileName)
    {
        // FileMode.Open throws if the file does not exist.
        FileStream myFileStream = new FileStream(fileName, FileMode.Open);
        XmlSerializer mySerializer = new XmlSerializer(typeof(T));
        T obj = (T)mySerializer.Deserialize(myFileStream);
        myFileStream.Close();
        return obj;
    }

    /// <summary>
    /// 数组数据转换成xml
    /// </summary>
    public static void ConvertArrayToXmlFile<T>(T[] dataArray, string fileName)
    {
        // The serializer is keyed on T[], so the file's root is an array wrapper and
        // ConvertXmlFileToArray needs the same T.
        XmlSerializer mySerializer = new XmlSerializer(typeof(T[]));
        FileStream myFileStream = new FileStream(fileName, FileMode.Create);
        mySerializer.Serialize(myFileStream, dataArray);
        myFileStream.Close();
    }

    /// <summary>
    /// xml转换成数组
    /// </summary>
    public static T[] ConvertXmlFileToArray<T>(string fileName)
    {
        XmlSerializer mySerializer = new XmlSerializer(typeof(T[]));
        FileStream myFileStream = new FileStream(fileName, FileMode.Open);
        T[] result = (T[])mySerializer.Deserialize(myFileStream);
        myFileStream.Close();
        return result;
    }

    /// <summary>
    /// list数据转换成xml
    /// </summary>
    public static void ConvertListToXmlFile<T>(List<T> dataArray, string fileName)
    {
        // XmlSerializer gives List<T> the same root element as T[], so either reader can load a
        // file from either writer.
        XmlSerializer mySerializer = new XmlSerializer(typeof(List<T>));
        FileStream myFileStream = new FileStream(fileName, FileMode.Create);
        mySerializer.Serialize(myFileStream, dataArray);
        myFileStream.Close();
    }

    /// <summary>
    /// xml转换成list
    /// </summary>
    public static List<T> ConvertXmlFileToList<T>(string fileName)
    {
        XmlSerializer mySerializer = new XmlSerializer(typeof(List<T>));
        FileStream myFileStream = new FileStream(fileName, FileMode.Open);
        List<T> result = (List<T>)mySerializer.Deserialize(myFileStream);
        myFileStream.Close();
        return result;
    }
}
