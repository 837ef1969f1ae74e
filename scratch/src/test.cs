/*
 * Reads "name=value" lines from standard input, turns each into a data element under one root,
 * then writes the XML to standard output.
 */
using System;
using System.Xml;

namespace scratch
{
class test
{
	[STAThread]
	static void Main(string[] args)
	{
		string str;
		int  i;
		XmlDocument doc=new  XmlDocument();
		XmlElement element;

		doc.AppendChild(doc.CreateElement("root"));

		while((str=Console.In.ReadLine())!=null)
		{
			// Splits at the first "=", so "a=b=c" gives name "a" and value "b=c"; lines without
			// "=" are skipped.
			i=str.IndexOf("=");
			if(i<0)
				continue;
			
			element=doc.CreateElement("data");
			element.Attributes.Append(doc.CreateAttribute("name"));
			element.Attributes["name"].Value=str.Substring(0,i);
			XmlElement valueElement=doc.CreateElement("value");
			element.AppendChild(valueElement);
			valueElement.AppendChild(doc.CreateTextNode(str.Substring(i+1)));
			
			doc.DocumentElement.AppendChild(element);
			}

		doc.Save(Console.Out); 
		}
	}
}
