/*
 * Loads a list of named text entries from an XML file in a Resources folder. Each entry keeps the
 * same set of string fields. ItemContainer.Load reads the text asset at the given path and fills
 * an ItemContainer through XmlSerializer, using the element names set on the fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// One entry: the name comes from an attribute, and each other field comes from a child element
/// with exactly the spelling in its XmlElement attribute; a missing element leaves its field null.
/// </summary>
public class Item
{

    [XmlAttribute("name")]
    public string name;
    [XmlElement("Play")]
    public string Play;
	[XmlElement("Market")]
	public string Market;
	[XmlElement("Leaderboards")]
	public string Leaderboards;
	[XmlElement("NoAds")]
	public string NoAds;
	[XmlElement("Range")]
	public string Range;
	[XmlElement("Tips")]
	public string Tips;
	[XmlElement("Backround1")]
	public string Backround1;
	[XmlElement("Backround2")]
	public string Backround2;
	[XmlElement("Backround3")]
	public string Backround3;
	[XmlElement("Backround4")]
	public string Backround4;
	[XmlElement("Backround5")]
	public string Backround5;
	[XmlElement("Backround6")]
	public string Backround6;
	[XmlElement("Backround7")]
	public string Backround7;
	[XmlElement("Tips1")]
	public string Tips1;
	[XmlElement("Tips2")]
	public string Tips2;
	[XmlElement("Tips3")]
	public string Tips3;
	[XmlElement("Tips4")]
	public string Tips4;
	[XmlElement("Tips5")]
	public string Tips5;
	[XmlElement("YuklensinMi")]
	public string YuklensinMi;
	[XmlElement("Back")]
	public string Back;
	[XmlElement("Payment")]
	public string Payment;
	[XmlElement("Target")]
	public string Target;
	[XmlElement("Success")]
	public string Success;
	[XmlElement("Missions")]
	public string Missions;
	[XmlElement("Tutorialilk")]
	public string Tutorialilk;
	[XmlElement("Tutorialilkyule")]
	public string Tutorialilkyule;
	[XmlElement("Tip")]
	public string Tip;
	[XmlElement("Rate")]
	public string Rate;
}
/// <summary>
/// The XML document's root element must be named ItemCollection, or deserialization throws.
/// </summary>
[XmlRoot("ItemCollection")]
public class ItemContainer
{
    /// <summary>
    /// The entries sit inside an Items wrapper element, one Item element each; the initializer
    /// gives an empty list when the wrapper is absent.
    /// </summary>
    [XmlArray("Items")]
    [XmlArrayItem("Item")]

    public List<Item> items = new List<Item>();

    public static ItemContainer Load(string path)
    {
        // The path is relative to a Resources folder and has no extension; if no asset is found
        // this returns null and the _xml.text read below throws.
        TextAsset _xml = Resources.Load<TextAsset>(path);

        XmlSerializer serializer = new XmlSerializer(typeof(ItemContainer));

        StringReader reader = new StringReader(_xml.text);

        // Malformed XML makes Deserialize throw InvalidOperationException, and then Close below is
        // not reached.
        ItemContainer items = serializer.Deserialize(reader) as ItemContainer;

        reader.Close();

        return items;
    }

}
