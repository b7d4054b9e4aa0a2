using System.IO;
using System.Xml;

/// <summary>
/// Reads an XML document by XPath and saves it encrypted, as the save files are kept.
/// </summary>
public class XMLParse
{
	private XmlDocument doc = new XmlDocument();

	public virtual void setXml(string xml)
	{
		doc.LoadXml(xml);
	}

	/// <summary>
	/// The inner text of the first match, or null where nothing matches.
	/// </summary>
	public virtual string getValue(string xpath)
	{
		XmlNode node = doc.SelectSingleNode(xpath);
		return node == null ? null : node.InnerText;
	}

	public virtual string getAttributes(string xpath, string name)
	{
		XmlNode node = doc.SelectSingleNode(xpath);
		return node == null || node.Attributes[name] == null ? null : node.Attributes[name].Value;
	}

	public virtual void Save(string path)
	{
		File.WriteAllText(path, Crypt.Encrypt(doc.OuterXml));
	}
}
