/*
 * Turns objects into XML text and back with XmlSerializer, and reads and writes that text as UTF-8
 * files. The class keeps no state, so its calls can be made in any order.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

//存档读写：对象与xml字符串互转，UTF-8文本文件
public class XmlSaver {
	/// <summary>
	/// Built with false so no byte-order mark is written into the files or the strings.
	/// </summary>
	private static readonly UTF8Encoding utf8 = new UTF8Encoding(false);

	//对象序列化成xml字符串
	public string SerializeObject(object o, Type t){
		XmlSerializer serializer = new XmlSerializer(t);
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.Encoding = utf8;
		settings.Indent = true;
		using(MemoryStream ms = new MemoryStream()){
			using(XmlWriter writer = XmlWriter.Create(ms, settings)){
				serializer.Serialize(writer, o);
			}
			// The buffer is decoded only after the writer has been disposed, which flushes
			// everything into the stream.
			return utf8.GetString(ms.ToArray());
		}
	}

	//xml字符串反序列化成对象
	public object DeserializeObject(string xml, Type t){
		XmlSerializer serializer = new XmlSerializer(t);
		using(StringReader reader = new StringReader(xml)){
			return serializer.Deserialize(reader);
		}
	}

	//写文件
	public void CreateXML(string path, string data){
		string dir = Path.GetDirectoryName(path);
		// The dir value is empty when the path has no folder part; otherwise a missing folder is
		// created first, because WriteAllText does not create one.
		if(!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)){
			Directory.CreateDirectory(dir);
		}
		File.WriteAllText(path, data, utf8);
	}

	//读文件
	public string LoadXML(string path){
		return File.ReadAllText(path, utf8);
	}

	//文件是否存在
	public bool hasFile(string path){
		return File.Exists(path);
	}
}
