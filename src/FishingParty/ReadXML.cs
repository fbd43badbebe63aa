/*
 * Parses fish, fish-type and fishing-net definitions from XML text into dictionaries that the
 * caller supplies, keyed by id. Both readers drop the first character of the text and load the
 * rest with external resolution disabled. They then walk the child elements under fixed node
 * paths, reading id from an attribute and the other values from child element text.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;

namespace FishingParty
{
	public static class ReadXML
	{
		/// <summary>
		/// A jar URL for the assets folder inside the archive at Application.dataPath, computed
		/// once when the class is first used.
		/// </summary>
		public static string pathUrl = "jar:file://" + UnityEngine.Application.dataPath + "!/" +"assets"+"/" ;
		
		public static void ReadFishDataXml(Dictionary<int,Fish> fishXml,Dictionary<int,FishType> fishTypeXml,string xmlfile)
		{
			StringReader r = new StringReader(xmlfile);
			// Discards exactly one character, so the XML must start at the second character of
			// xmlfile.
			r.Read(); 
			string xmlStr = r.ReadToEnd();
			r.Close();

			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(xmlStr);

			// Expects a fishData root with fishes and fishType children; if a node is missing,
			// SelectSingleNode returns null and the chained call throws.
			XmlNodeList fishDataList = document.SelectSingleNode("fishData").SelectSingleNode("fishes").ChildNodes;
			XmlNodeList fishTypeDataList = document.SelectSingleNode("fishData").SelectSingleNode("fishType").ChildNodes;
			
			foreach (XmlElement xl1 in fishDataList)
			{
				Fish fish = new Fish();
				fish.id = int.Parse(xl1.GetAttribute("id"));
				fish.name = xl1.GetAttribute("name");
				fish.type = int.Parse(xl1.SelectSingleNode("type").InnerText);
				
				// Dictionary.Add throws on a repeated id, including an id already in the
				// dictionary passed in.
				fishXml.Add(fish.id,fish);
			}
			
			foreach (XmlElement xl1 in fishTypeDataList)
			{
				FishType fishType = new FishType();
				fishType.id = int.Parse(xl1.GetAttribute("id"));
				fishType.name = xl1.GetAttribute("name");
				fishType.maxLife = int.Parse(xl1.SelectSingleNode("maxHp").InnerText);
				fishType.minLife = int.Parse(xl1.SelectSingleNode("minHp").InnerText);
				fishType.score = int.Parse(xl1.SelectSingleNode("score").InnerText);
				fishType.coin = int.Parse(xl1.SelectSingleNode("coin").InnerText);
				fishTypeXml.Add(fishType.id,fishType);
			}
			Debug.Log("all = "+document.OuterXml);
		}
		public static void ReadFishingNetDataXml(Dictionary<int,FishingNetType> netXml, string xmlfile)
		{
			
			StringReader r = new StringReader(xmlfile);
			r.Read(); 
			string xmlStr = r.ReadToEnd();
			r.Close();

			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(xmlStr);

			XmlNodeList groupList = document.SelectSingleNode("fishingNetData").ChildNodes;

			foreach (XmlElement xl1 in groupList)
			{
					FishingNetType netType = new FishingNetType();
					netType.id = int.Parse(xl1.GetAttribute("id"));
					netType.damage = int.Parse(xl1.SelectSingleNode("damage").InnerText);
					netType.needFishNum = int.Parse(xl1.SelectSingleNode("fishNum").InnerText);
					netXml.Add(netType.id,netType);
			}
			
		}
	}
}
